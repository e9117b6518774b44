using System.Configuration;
using Data.Models;
using Microsoft.EntityFrameworkCore;

namespace Data
{
    public class PlataformaContext : DbContext
    {
        public DbSet<Idioma> Idioma { get; set; }
        public DbSet<Agenda> Agenda { get; set; }
        public DbSet<Arquivo> Arquivo { get; set; }
        public DbSet<Banner> Banner { get; set; }
        public DbSet<Contato> Contato { get; set; }
        public DbSet<ContatoResposta> ContatoResposta { get; set; }
        public DbSet<Convenio> Convenio { get; set; }
        public DbSet<Depoimento> Depoimento { get; set; }
        public DbSet<Especialidade> Especialidade { get; set; }
        public DbSet<Estado> Estado { get; set; }
        public DbSet<Municipio> Municipio { get; set; }
        public DbSet<Evento> Evento { get; set; }
        public DbSet<EventoCliente> EventoCliente { get; set; }
        public DbSet<FAQ> FAQ { get; set; }
        public DbSet<TipoPage> TipoPage { get; set; }
        public DbSet<Page> Page { get; set; }
        public DbSet<Voucher> Voucher { get; set; }
        public DbSet<VoucherEmitido> VoucherEmitido { get; set; }
        public DbSet<Portfolio> Portfolio { get; set; }
        public DbSet<PortfolioImagem> PortfolioImagem { get; set; }
        public DbSet<Produto> Produto { get; set; }
        public DbSet<ProdutoImagem> ProdutoImagem { get; set; }
        public DbSet<Album> Album { get; set; }
        public DbSet<Artigo> Artigo { get; set; }
        public DbSet<Autor> Autor { get; set; }
        public DbSet<Blog> Blog { get; set; }
        public DbSet<Noticia> Noticia { get; set; }
        public DbSet<Servico> Servico { get; set; }
        public DbSet<Video> Video { get; set; }
        public DbSet<TipoAlbum> TipoAlbum { get; set; }
        public DbSet<TipoCategoria> TipoCategoria { get; set; }
        public DbSet<Categoria> Categoria { get; set; }
        public DbSet<Subcategoria> Subcategoria { get; set; }
        public DbSet<Users> Users { get; set; }
        public DbSet<Equipe> Equipe { get; set; }
        public DbSet<Representante> Representante { get; set; }
        public DbSet<Cliente> Cliente { get; set; }
        public DbSet<Carrinho> Carrinho { get; set; }
        public DbSet<CarrinhoItem> CarrinhoItem { get; set; }
        public DbSet<FormaPagamento> FormaPagamento { get; set; }
        public DbSet<Pedido> Pedido { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseNpgsql(ConfigurationManager.ConnectionStrings["Plataforma"].ConnectionString);
        }
    }
}
