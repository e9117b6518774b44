using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;

namespace Data.Repositories
{
    public class GenericRepository<T> where T : class, new()
    {
        public PlataformaContext Context { get; } = new PlataformaContext();

        /// <summary>
        /// Itens não marcados como excluídos;
        /// </summary>
        public IEnumerable<T> GetItens()
        {
            IQueryable<T> itens = Context.Set<T>().AsNoTracking();
            if (typeof(T).GetProperty("Excluido") != null)
                itens = itens.Where(a => EF.Property<bool>(a, "Excluido") == false);
            return itens.ToList();
        }

        public IQueryable<T> FindBy(Expression<Func<T, bool>> predicate)
        {
            return Context.Set<T>().AsNoTracking().Where(predicate);
        }

        /// <summary>
        /// O item do id, ou um item novo quando não há id;
        /// </summary>
        public T GetObj(int? id)
        {
            return id.HasValue ? Context.Set<T>().Find(id.Value) : new T();
        }

        public void Save(T model)
        {
            Context.Set<T>().Add(model);
            Context.SaveChanges();
        }

        public void Update(T model)
        {
            Context.Set<T>().Update(model);
            Context.SaveChanges();
        }

        public void SaveOrUpdate(T model)
        {
            var chave = Context.Model.FindEntityType(typeof(T)).FindPrimaryKey().Properties[0].PropertyInfo;
            if ((int)chave.GetValue(model) == 0)
                Save(model);
            else
                Update(model);
        }

        /// <summary>
        /// Marca como excluído o item que tem Excluido, remove os outros; false quando não há o item ou ele não pode ser excluído;
        /// </summary>
        public bool DeleteObj(int id)
        {
            var model = Context.Set<T>().Find(id);
            if (model == null)
                return false;

            var excluido = typeof(T).GetProperty("Excluido");
            if (excluido != null)
                excluido.SetValue(model, true);
            else
                Context.Set<T>().Remove(model);

            try
            {
                Context.SaveChanges();
                return true;
            }
            catch (DbUpdateException)
            {
                Context.Entry(model).State = EntityState.Detached;
                return false;
            }
        }
    }
}
