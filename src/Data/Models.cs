using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Data.Models
{
    public class Idioma
    {
        [Key] public int Idioma_ID { get; set; }
        public string Nome { get; set; }
    }

    public class Agenda
    {
        [Key] public int Agenda_ID { get; set; }
        public string Nome { get; set; }
        public DateTime Data { get; set; }
        public int? Idioma_ID { get; set; }
    }

    public class Arquivo
    {
        [Key] public int Arquivo_ID { get; set; }
        public string Nome { get; set; }
        public int? Idioma_ID { get; set; }
    }

    public class Banner
    {
        [Key] public int Banner_ID { get; set; }
        public string Nome { get; set; }
        public string Tipo { get; set; }
        public int? Idioma_ID { get; set; }
    }

    public class Contato
    {
        [Key] public int Contato_ID { get; set; }
        public string Nome { get; set; }
        public int? Idioma_ID { get; set; }
    }

    public class ContatoResposta
    {
        [Key] public int ContatoResposta_ID { get; set; }
        public string Nome { get; set; }
        public int? Idioma_ID { get; set; }
    }

    public class Convenio
    {
        [Key] public int Convenio_ID { get; set; }
        public string Nome { get; set; }
        public int? Idioma_ID { get; set; }
    }

    public class Depoimento
    {
        [Key] public int Depoimento_ID { get; set; }
        public string Nome { get; set; }
        public int? Idioma_ID { get; set; }
    }

    public class Especialidade
    {
        [Key] public int Especialidade_ID { get; set; }
        public string Nome { get; set; }
    }

    public class Estado
    {
        [Key] public int Estado_ID { get; set; }
        public string Nome { get; set; }
        public string Sigla { get; set; }
    }

    public class Municipio
    {
        [Key] public int Municipio_ID { get; set; }
        public string Nome { get; set; }
        public int? Estado_ID { get; set; }
        [ForeignKey("Estado_ID")] public Estado Estado { get; set; }
    }

    public class Evento
    {
        [Key] public int Evento_ID { get; set; }
        public string Nome { get; set; }
        public DateTime Data { get; set; }
    }

    public class EventoCliente
    {
        [Key] public int EventoCliente_ID { get; set; }
        public int Evento_ID { get; set; }
        public int Cliente_ID { get; set; }
        public bool Excluido { get; set; }
    }

    public class FAQ
    {
        [Key] public int FAQ_ID { get; set; }
        public string Nome { get; set; }
        public int? Portfolio_ID { get; set; }
    }

    public class TipoPage
    {
        [Key] public int TipoPage_ID { get; set; }
        public string Nome { get; set; }
        public int? Idioma_ID { get; set; }
    }

    public class Page
    {
        [Key] public int Page_ID { get; set; }
        public string Nome { get; set; }
        public int? TipoPage_ID { get; set; }
        public int? Idioma_ID { get; set; }
    }

    public class Voucher
    {
        [Key] public int Voucher_ID { get; set; }
        public string Nome { get; set; }
        public int? Produto_ID { get; set; }
        public int? Evento_ID { get; set; }
        public int? Cliente_ID { get; set; }
    }

    public class VoucherEmitido
    {
        [Key] public int VoucherEmitido_ID { get; set; }
        public DateTime DataEmissao { get; set; }
        public bool Aberto { get; set; }
        public bool Confirmado { get; set; }
        public bool Bloquear { get; set; }
        public bool Pago { get; set; }
        public DateTime? Data_Pago { get; set; }
        public decimal? ValorPromocao { get; set; }
        public decimal? Credito { get; set; }
        public int? Evento_ID { get; set; }
        public int? Produto_ID { get; set; }
        public int? ClienteUsuario_ID { get; set; }
        public int? ClienteDental_ID { get; set; }
    }

    public class Portfolio
    {
        [Key] public int Portfolio_ID { get; set; }
        public string Nome { get; set; }
        public int Ordem { get; set; }
        public int? Categoria_ID { get; set; }
        public int? Idioma_ID { get; set; }
        public bool Excluido { get; set; }
    }

    public class PortfolioImagem
    {
        [Key] public int PortfolioImagem_ID { get; set; }
        public int Portfolio_ID { get; set; }
        public string Imagem { get; set; }
        public string Thumbnail { get; set; }
        public int? Servico_ID { get; set; }
        public bool Ativo { get; set; }
    }

    public class Produto
    {
        [Key] public int Produto_ID { get; set; }
        public string Nome { get; set; }
        public int? Categoria_ID { get; set; }
        public bool Excluido { get; set; }
    }

    public class ProdutoImagem
    {
        [Key] public int ProdutoImagem_ID { get; set; }
        public int Produto_ID { get; set; }
        public string Imagem { get; set; }
        public bool Ativo { get; set; }
    }

    public class Album
    {
        [Key] public int Album_ID { get; set; }
        public string Nome { get; set; }
        public int? TipoAlbum_ID { get; set; }
    }

    public class Artigo
    {
        [Key] public int Artigo_ID { get; set; }
        public string Nome { get; set; }
        public int? Categoria_ID { get; set; }
        public int? Idioma_ID { get; set; }
    }

    public class Autor
    {
        [Key] public int Autor_ID { get; set; }
        public string Nome { get; set; }
    }

    public class Blog
    {
        [Key] public int Blog_ID { get; set; }
        public string Nome { get; set; }
        public int? Idioma_ID { get; set; }
        public int? Categoria_ID { get; set; }
    }

    public class Noticia
    {
        [Key] public int Noticia_ID { get; set; }
        public string Nome { get; set; }
        public string Extra2 { get; set; }
        public int? Categoria_ID { get; set; }
        public int? Idioma_ID { get; set; }
    }

    public class Servico
    {
        [Key] public int Servico_ID { get; set; }
        public string Nome { get; set; }
        public string Extra1 { get; set; }
        public int? Idioma_ID { get; set; }
    }

    public class Video
    {
        [Key] public int Video_ID { get; set; }
        public string Nome { get; set; }
        public int? Servico_ID { get; set; }
        public int? Idioma_ID { get; set; }
    }

    public class TipoAlbum
    {
        [Key] public int TipoAlbum_ID { get; set; }
        public string Nome { get; set; }
    }

    public class TipoCategoria
    {
        [Key] public int TipoCategoria_ID { get; set; }
        public string Nome { get; set; }
        public int? Idioma_ID { get; set; }
    }

    public class Categoria
    {
        [Key] public int Categoria_ID { get; set; }
        public string Nome { get; set; }
        public int? TipoCategoria_ID { get; set; }
        public int? Idioma_ID { get; set; }
        public int? CategoriaPai_ID { get; set; }
        [ForeignKey("TipoCategoria_ID")] public TipoCategoria TipoCategoria { get; set; }
        [ForeignKey("CategoriaPai_ID")] public Categoria Categoria2 { get; set; }
    }

    public class Subcategoria
    {
        [Key] public int Subcategoria_ID { get; set; }
        public string Nome { get; set; }
        public int? Categoria_ID { get; set; }
        public int? Idioma_ID { get; set; }
    }

    public class Users
    {
        [Key] public int Users_ID { get; set; }
        public string Nome { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public bool Ativo { get; set; }
        public bool Excluido { get; set; }
        public string IP { get; set; }
        public int? UsersPai_ID { get; set; }
    }

    public class Equipe
    {
        [Key] public int Equipe_ID { get; set; }
        public string Nome { get; set; }
        public int? Estado_ID { get; set; }
    }

    public class Representante
    {
        [Key] public int Representante_ID { get; set; }
        public string Nome { get; set; }
        public string Empresa { get; set; }
        public string Endereco { get; set; }
        public string Telefone { get; set; }
        public int? Estado_ID { get; set; }
        public bool Habilitado { get; set; }
        public bool Ativo { get; set; }
        public bool Excluido { get; set; }
    }

    public class Cliente
    {
        [Key] public int Cliente_ID { get; set; }
        public string Nome { get; set; }
        public string CPFCNPJ { get; set; }
        public string Senha { get; set; }
        public string Cidade { get; set; }
        public string Url { get; set; }
        public string UserId { get; set; }
        public bool Dental { get; set; }
        public int? Especialidade_ID { get; set; }
        public int? Idioma_ID { get; set; }
        public int? Municipio_ID { get; set; }
        [ForeignKey("Municipio_ID")] public Municipio Municipio { get; set; }
    }

    public class Carrinho
    {
        [Key] public int Carrinho_ID { get; set; }
        public string Nome { get; set; }
    }

    public class CarrinhoItem
    {
        [Key] public int CarrinhoItem_ID { get; set; }
        public string Nome { get; set; }
    }

    public class FormaPagamento
    {
        [Key] public int FormaPagamento_ID { get; set; }
        public string Nome { get; set; }
    }

    public class Pedido
    {
        [Key] public int Pedido_ID { get; set; }
        public string Nome { get; set; }
    }
}
