using Data.Models;
using Data.Repositories;

namespace Framework.Factories.Pessoas
{
    public class EquipeFactory : GenericRepository<Equipe> { }

    public class RepresentanteFactory : GenericRepository<Representante> { }

    public class UsersFactory : GenericRepository<Users>
    {
        /// <summary>
        /// Exclui o usuário, gravando em IP quem o excluiu;
        /// </summary>
        public bool DeleteObj(int id, string ip)
        {
            var model = Context.Users.Find(id);
            if (model != null)
                model.IP = ip;
            return DeleteObj(id);
        }
    }
}
