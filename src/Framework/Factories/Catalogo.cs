using Data.Models;
using Data.Repositories;

namespace Framework.Factories.Catalogo
{
    public class PortfolioFactory : GenericRepository<Portfolio> { }

    public class PortfolioImagemFactory : GenericRepository<PortfolioImagem> { }

    public class ProdutoFactory : GenericRepository<Produto> { }

    public class ProdutoImagemFactory : GenericRepository<ProdutoImagem> { }
}
