/*
 * Manages catalog products and their images in ASP.NET MVC: listing, creating or editing,
 * deleting, and adding or deactivating product images. Product data goes through the product and
 * category factories. An uploaded image is re-encoded into a temp folder, converted from there
 * into a resized WebP in the final upload folder, recorded as a ProdutoImagem row, and the temp
 * copy is then removed. Conversion failures are written to timestamped text files through
 * ArquivoLog and returned in the JSON reply's error field.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Framework.Factories.Catalogo;
using Framework.Factories.Propriedades;
using Framework.Factories.CMS;
using Data.Repositories;
using Data.Models;
using Plataforma.Areas.Catalogo.Models;
using System.IO;
using Framework.Factories.Comunicacao;
using System.Drawing;
using ImageProcessor.Imaging.Formats;
using ImageProcessor.Plugins.WebP.Imaging.Formats;
using ImageProcessor;

namespace Plataforma.Areas.Catalogo.Controllers
{
    public class ProdutoController : Plataforma.Controllers.BaseController
    {
        /// <summary>
        /// MVC builds a new controller for each request by default, so these factory instances are
        /// not shared between requests.
        /// </summary>
        ProdutoFactory faProduto = new ProdutoFactory();
        CategoriaFactory faCategoria = new CategoriaFactory();
        IdiomaFactory faIdioma = new IdiomaFactory();
        ServicoFactory faServico = new ServicoFactory();
        ProdutoImagemFactory faProdutoImagem = new ProdutoImagemFactory();

        public ActionResult Index()
        {
            return View(faProduto.GetItens());
        }

        public ActionResult Manager(int? id)
        {
            // The view gets only categories of type "Produto"; the POST action reloads the same
            // list when validation fails.
            ViewBag.Lista = faCategoria.GetByTipoCategoria("Produto");
            return View(faProduto.GetObj(id));
        }

        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(Produto model)
        {

            if (ModelState.IsValid)
            {
                faProduto.SaveOrUpdate(model);
                // The hash value becomes a query-string value on the Index URL, e.g.
                // ?hash=create-sucesso.
                return RedirectToAction("Index", new { hash = "create-sucesso" });
            }
            else
            {
                ViewBag.Lista = faCategoria.GetByTipoCategoria("Produto");
                // Returning the posted model keeps the user's input and the ModelState errors on
                // the redisplayed form.
                return View(model);
            }
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            bool result = faProduto.DeleteObj(id);
            if (result == true)
                return RedirectToAction("Index", new { hash = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { hash = "delete-fail" });
        }


        public ActionResult Imagens(int id)
        {
            // Excluido != true also admits a null flag, so a product with no value counts as not
            // deleted.
            var result = faProduto.FindBy(a => a.Excluido != true && a.Produto_ID == id).FirstOrDefault();

            if (result != null)
            {
                ViewBag.Id = id;
                ImagensProdutoModel model = new ImagensProdutoModel();
                // ViewBag.Cores is filled from the service factory, sorted by Nome.
                ViewBag.Cores = faServico.GetItens().OrderBy(a => a.Nome);
                // Only active images are listed, so images turned off by ExcluirImagem drop out of
                // this page.
                model.Imagens = faProdutoImagem.FindBy(a => a.Produto_ID == id && a.Ativo == true).ToList();
                return View(model);
            }
            else
            {
                // Unknown or excluded products go back through the named route with hash NotFound.
                return RedirectToRoute("catalogo.Produtos", new { hash = "NotFound" });
            }
        }


        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult ExcluirImagem(int id)
        {

            // Only an active image matches, so an unknown id or an already deactivated image finds
            // nothing and no update is made.
            var result = faProdutoImagem.FindBy(a => a.Ativo == true && a.ProdutoImagem_ID == id).FirstOrDefault();

            if (result != null)
            {
                // The row is only flagged inactive; neither the row nor the WebP file on disk is
                // removed here.
                result.Ativo = false;
                faProdutoImagem.Update(result);
            }

            // When nothing matched, the null-conditional chain falls back to product id 0 in the
            // redirect.
            return RedirectToAction("imagens", new { hash = "DeleteImagem", id = result?.Produto_ID ?? 0 });

        }

        [HttpPost, ValidateAntiForgeryToken]
        public virtual ActionResult Upload(String hiddenid)
        {
            // Convert.ToInt32 gives 0 for a null string and throws FormatException for non-numeric
            // text.
            int id = Convert.ToInt32(hiddenid);
            HttpPostedFileBase fileData = Request.Files["files[]"];

            string currentFolder = "/uploads/imagens/produto/";
            string tempFolder = "/uploads/imagens/produto/temp/";

            // These start empty so the JSON reply below can still be built when no file arrives.
            string fileNameWithExtension = "";
            string fileNameWebp = "";
            string fileUrl = "";
            // erro stays null on success; whether it is null decides if url and deleteUrl are
            // sent.
            string erro = null;

            ProdutoImagem model = new ProdutoImagem();

            if (fileData != null && fileData.ContentLength > 0)
            {
                //Captura o nome do arquivo
                var fileName = fileData.FileName;
                var fileInputStream = fileData.InputStream;
                var guid = Guid.NewGuid().ToString("D");

                //Altera o nome do arquivo
                fileNameWithExtension = Path.GetFileNameWithoutExtension(fileName) + @guid + Path.GetExtension(fileData.FileName).ToLowerInvariant();
                // The guid is appended with no separator, e.g. "foto.JPG" becomes "foto" + guid +
                // ".jpg" and "foto" + guid + ".webp", so uploads with the same name get distinct
                // paths.
                fileNameWebp = Path.GetFileNameWithoutExtension(fileName) + @guid + ".webp";

                //Define a url do arquivo
                fileUrl = currentFolder + fileNameWithExtension;
                var tempUrl = tempFolder + fileNameWithExtension;

                var diretorioExist = Directory.Exists(System.Web.Hosting.HostingEnvironment.MapPath(tempFolder));
                if (!diretorioExist)
                    Directory.CreateDirectory(System.Web.Hosting.HostingEnvironment.MapPath(tempFolder));

                //Cria a imagem inicial
                Bitmap img = new Bitmap(fileInputStream);

                //Salva o aquivo na pasta temporaria de imagens
                using (MemoryStream ms = new MemoryStream())
                {
                    // FileMode.Create overwrites any existing file at the guid-based temp path.
                    using (FileStream fileStream = new FileStream(System.Web.Hosting.HostingEnvironment.MapPath(tempUrl), FileMode.Create, FileAccess.ReadWrite))
                    {
                        // The extension was lowercased above, so these Contains checks match
                        // upper-case uploads too; an extension matching none of them leaves the
                        // memory stream empty and a zero-byte temp file is written.
                        if (Path.GetExtension(fileNameWithExtension).Contains("png"))
                            img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                        else if (Path.GetExtension(fileNameWithExtension).Contains("jpg")) //altera para jpeg
                            img.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                        else if (Path.GetExtension(fileNameWithExtension).Contains("bmp"))
                            img.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                        else if (Path.GetExtension(fileNameWithExtension).Contains("jpeg"))
                            img.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                        else if (Path.GetExtension(fileNameWithExtension).Contains("tiff"))
                            img.Save(ms, System.Drawing.Imaging.ImageFormat.Tiff);
                        else if (Path.GetExtension(fileNameWithExtension).Contains("gif"))
                            img.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);     

                        var bytes = ms.ToArray();
                        fileStream.Write(bytes, 0, bytes.Length);
                    }
                }
                // The decoded bitmap is released once its bytes are on disk, before ImageProcessor
                // reopens the temp file.
                img.Dispose();

                try
                {
                    //criar pasta
                    try
                    {
                        var folderExists = Directory.Exists(System.Web.Hosting.HostingEnvironment.MapPath(currentFolder));
                        if (!folderExists)
                            Directory.CreateDirectory(System.Web.Hosting.HostingEnvironment.MapPath(currentFolder));

                        using (FileStream copy = new System.IO.FileStream(Server.MapPath(currentFolder + fileNameWebp), FileMode.Create))
                        {
                            using (ImageFactory factory = new ImageFactory())
                            {
                                // Width 1280, height 1920 are the bounds used by the library's Min
                                // resize mode.
                                Size size = new Size(1280, 1920);
                                ImageProcessor.Imaging.ResizeLayer layer = new ImageProcessor.Imaging.ResizeLayer(size, ImageProcessor.Imaging.ResizeMode.Min);
                                // The pipeline reads the temp file, resizes it, encodes WebP at
                                // quality 80 and writes into the stream opened on the final path.
                                factory.Load(System.Web.Hosting.HostingEnvironment.MapPath(tempUrl))
                                    .Resize(layer)
                                    .Format(new WebPFormat())
                                    .Quality(80)
                                    .Save(copy);

                                // The database row is saved only after the WebP was written; it
                                // stores the web path, not the physical path.
                                model.Imagem = currentFolder + fileNameWebp;
                                model.Ativo = true;
                                model.Produto_ID = id;
                                faProdutoImagem.Save(model);

                                factory.Dispose();
                            }
                            copy.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        // The product id is prefixed with no separator; logs go to the savepasta
                        // folder with the imagens name prefix.
                        ArquivoLog(id + "Erro ao salvar foto do imovel registro: " + ex.InnerException + ex.Message + fileName, "savepasta", "imagens");
                        erro = ex.Message;
                    }

                }
                catch (Exception ex)
                {
                    ArquivoLog(id + "Erro ao salvar foto do imovel pasta: " + ex.InnerException + ex.Message + fileName, "savepasta", "imagens");
                    erro = ex.Message;
                }
                // Reached after either outcome of the conversion, since both catch blocks swallow
                // exceptions; an exception while decoding the bitmap earlier propagates and skips
                // this.
                System.IO.File.Delete(System.Web.Hosting.HostingEnvironment.MapPath(tempUrl));

            }

            // One files entry is always returned; when no file was posted, size is 0, name is null
            // and url is just "/uploads/imagens/produto/" because erro stays null.
            return Json(new
            {
                files = new[] { new {
                                  name = model.Imagem,
                                  type = "image/webp",
                                  size = fileData != null ? fileData.ContentLength : 0,
                                  url = erro == null ? currentFolder + fileNameWebp : null,
                                  deleteUrl = erro == null ? currentFolder + fileNameWebp : null,
                                  error = erro
                              }}
            });

        }


        public void ArquivoLog(string message, string folder, string type)
        {
            DateTime dataEnvio = System.DateTime.UtcNow;
            // The file name is type plus the UTC time to the millisecond (17 digits) and .txt; the
            // StreamWriter appends, so calls within the same millisecond share one file.
            string path = AppDomain.CurrentDomain.BaseDirectory + "postnotification/" + folder + "/" + type + dataEnvio.ToString("yyyyMMddHHmmssfff") + ".txt";
            DirectoryInfo direc = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "postnotification/" + folder + "/");
            if (!direc.Exists)
                direc.Create();
            using (StreamWriter outputFile = new StreamWriter(path, true))
            {
                outputFile.WriteLine(message);
            }
        }

        /// <summary>
        /// Cria a pasta caso não exista
        /// </summary>
        private bool CreateFolderIfNeeded(string path)
        {
            // Returns true when the folder already exists or was created, false only when
            // CreateDirectory throws.
            bool result = true;
            if (!System.IO.Directory.Exists(path))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                catch (Exception)
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Opcional escalonar
        /// </summary>
        public Image ScaleImage(System.Drawing.Image image, int maxWidth, int maxHeight)
        {
            // Example: a 4000x3000 image with bounds 1280x1920 gives ratioX 0.32 and ratioY 0.64;
            // the smaller, 0.32, keeps the aspect ratio and yields 1280x960.
            var ratioX = (double)maxWidth / image.Width;
            var ratioY = (double)maxHeight / image.Height;
            var ratio = Math.Min(ratioX, ratioY);

            // The int cast truncates, and a ratio above 1 enlarges images smaller than the bounds.
            var newWidth = (int)(image.Width * ratio);
            var newHeight = (int)(image.Height * ratio);

            var newImage = new Bitmap(newWidth, newHeight);

            // Only the Graphics object is disposed here; the caller owns both the source image and
            // the returned bitmap.
            using (var graphics = Graphics.FromImage(newImage))
                graphics.DrawImage(image, 0, 0, newWidth, newHeight);

            return newImage;
        }
        
    }
}
