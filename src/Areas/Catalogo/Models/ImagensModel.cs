/*
 * View model holding a Portfolio_ID together with a sequence of PortfolioImagem items.
 */
using Data.Models;
using System.Collections.Generic;
using System.Web;

namespace Plataforma.Areas.Catalogo.Models
{
    public class ImagensModel
    {
        public int Portfolio_ID { get; set; }
        public IEnumerable<PortfolioImagem> Imagens { get; set; }
    }
}
