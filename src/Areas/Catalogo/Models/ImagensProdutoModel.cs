/*
 * View model carrying a Produto_ID and an IEnumerable of ProdutoImagem items for the view.
 */
using Data.Models;
using System.Collections.Generic;
using System.Web;


namespace Plataforma.Areas.Catalogo.Models
{
    public class ImagensProdutoModel
    {
        public int Produto_ID { get; set; }
        public IEnumerable<ProdutoImagem> Imagens { get; set; }
    }
}
