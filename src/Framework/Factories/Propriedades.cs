using System.Collections.Generic;
using System.Linq;
using Data.Models;
using Data.Repositories;
using Microsoft.EntityFrameworkCore;

namespace Framework.Factories.Propriedades
{
    public class CategoriaFactory : GenericRepository<Categoria>
    {
        public IEnumerable<Categoria> GetByTipoCategoria(string tipoCategoria)
        {
            return Context.Categoria.AsNoTracking().Include(a => a.Categoria2)
                .Where(a => a.TipoCategoria.Nome == tipoCategoria).ToList();
        }
    }

    public class SubcategoriaFactory : GenericRepository<Subcategoria> { }

    public class TipoAlbumFactory : GenericRepository<TipoAlbum> { }

    public class TipoCategoriaFactory : GenericRepository<TipoCategoria> { }
}
