using System.Web.Mvc;

namespace Plataforma.Areas.Catalogo
{
    public class CatalogoAreaRegistration : AreaRegistration
    {
        public override string AreaName
        {
            get
            {
                return "Catalogo";
            }
        }

        /// <summary>
        /// Routes are tried in registration order, so the specific routes below must stay ahead of
        /// Catalogo_default. They also carry no Catalogo/ prefix, so they match from the site root
        /// while still being registered under this area.
        /// </summary>
        public override void RegisterArea(AreaRegistrationContext context)
        {

            // Routes added by RegisterAreaCatalogo are registered first and are tried before every
            // route below.
            RouteConfig rc = new RouteConfig();
            rc.RegisterAreaCatalogo(context);



            // This URL names produto, but it is handled by the Portfolio controller through its
            // UpdateOrdemProduto action.
            context.MapRoute(
              "produto.updateordem",                                               // Route name
              "produto/updateordem",                           // URL with parameters
              new { action = "UpdateOrdemProduto", controller = "Portfolio" }  // Parameter defaults
          );

            context.MapRoute(
              "Portfolio.updateCor",                                               // Route name
              "Portfolio/updatecor",                           // URL with parameters
              new { action = "UpdateCor", controller = "Portfolio" }  // Parameter defaults
          );

            context.MapRoute(
              "Portfolio.updateordemImagem",                                               // Route name
              "Portfolio/updateordemImagem",                           // URL with parameters
              new { action = "UpdateOrdem", controller = "Portfolio" }  // Parameter defaults
          );

            context.MapRoute(
              "Portfolio.updateordem",                                               // Route name
              "Portfolio/updateordem",                           // URL with parameters
              new { action = "UpdateOrdemPortfolio", controller = "Portfolio" }  // Parameter defaults
          );

            // id has a default but no {id} segment in the URL. Its value has to be bound from the
            // query string or the posted form.
            context.MapRoute(
              "Portfolio.imagens.delete",                                               // Route name
              "Portfolio-Delete/Imagens",                           // URL with parameters
              new { action = "ExcluirImagem", controller = "Portfolio", id = UrlParameter.Optional }  // Parameter defaults
          );
            context.MapRoute(
              "Portfolio.imagens.upload",                                               // Route name
              "Portfolio/Upload",                           // URL with parameters
              new { action = "Upload", controller = "Portfolio" }  // Parameter defaults
          );
            // With id optional, Portfolio/PortfolioImagens with no id also reaches Imagens.
            context.MapRoute(
              "Portfolio.imagens",                                               // Route name
              "Portfolio/PortfolioImagens/{id}",                           // URL with parameters
              new { action = "Imagens", controller = "Portfolio", id = UrlParameter.Optional }  // Parameter defaults
          );


            // These routes mirror the Portfolio image routes, but they target the Produto
            // controller.
            context.MapRoute(
              "Produto.imagens.delete",                                               // Route name
              "Produto-Delete/Imagens",                           // URL with parameters
              new { action = "ExcluirImagem", controller = "Produto", id = UrlParameter.Optional }  // Parameter defaults
          );
            context.MapRoute(
              "Produto.imagens.upload",                                               // Route name
              "Produto/Upload",                           // URL with parameters
              new { action = "Upload", controller = "Produto" }  // Parameter defaults
          );
            context.MapRoute(
              "Produto.imagens",                                               // Route name
              "Produto/ProdutoImagens/{id}",                           // URL with parameters
              new { action = "Imagens", controller = "Produto", id = UrlParameter.Optional }  // Parameter defaults
          );





            // There is no controller default, so a controller segment is required, while action
            // falls back to Index. For example, Catalogo/Produto runs Produto.Index.
            context.MapRoute(
              "Catalogo_default",                                               // Route name
              "Catalogo/{controller}/{action}/{id}",                           // URL with parameters
              new { action = "Index", id = UrlParameter.Optional }  // Parameter defaults
            );
        }
    }
}
