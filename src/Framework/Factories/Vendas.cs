using System.Collections.Generic;
using System.Linq;
using Data.Models;
using Data.Repositories;
using Microsoft.EntityFrameworkCore;

namespace Framework.Factories.Vendas
{
    public class CarrinhoFactory : GenericRepository<Carrinho> { }

    public class CarrinhoItemFactory : GenericRepository<CarrinhoItem> { }

    public class ClienteFactory : GenericRepository<Cliente>
    {
        public IEnumerable<Cliente> GetItensClientes()
        {
            return GetItens().Where(a => a.Dental == false);
        }

        public IEnumerable<Cliente> GetItensDentais()
        {
            return Context.Cliente.AsNoTracking().Include(a => a.Municipio).ThenInclude(a => a.Estado)
                .Where(a => a.Dental).ToList();
        }
    }

    public class FormaPagamentoFactory : GenericRepository<FormaPagamento> { }

    public class PedidoFactory : GenericRepository<Pedido> { }
}
