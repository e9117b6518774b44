/*
 * Serves the admin screens for portfolio entries and their images. Index, Manager and Delete list,
 * edit and remove entries through faPortfolio, and small JSON actions change one field of one row.
 * Imagens shows a portfolio's active images, and ExcluirImagem hides one by clearing its Ativo
 * flag. Upload saves the posted picture to a temp file, re-encodes it resized as WebP under a .jpg
 * name, and stores a PortfolioImagem row pointing at it. It then deletes the temp file. Every
 * action works through the factory fields of the controller instance handling it.
 */
using Framework.Factories.CMS;
using Framework.Factories.Comunicacao;
using Framework.Factories.Propriedades;
using ImageProcessor;
using ImageProcessor.Imaging;
using ImageProcessor.Imaging.Formats;
using ImageProcessor.Plugins.WebP.Imaging.Formats;
using Plataforma.Areas.Catalogo.Models;
using Plataforma.Controllers;
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;

namespace Plataforma.Areas.Catalogo.Controllers
{
    public class PortfolioController : BaseController
    {
        /// <summary>
        /// Each controller instance builds its own factories, and all of that instance's actions
        /// share them.
        /// </summary>
        Framework.Factories.Catalogo.PortfolioFactory faPortfolio = new Framework.Factories.Catalogo.PortfolioFactory();
        Framework.Factories.Catalogo.PortfolioImagemFactory faPortfolioImagem = new Framework.Factories.Catalogo.PortfolioImagemFactory();
        Framework.Factories.Propriedades.CategoriaFactory faCategoria = new Framework.Factories.Propriedades.CategoriaFactory();
        IdiomaFactory faIdioma = new IdiomaFactory();
        Framework.Factories.Comunicacao.ServicoFactory faServico = new Framework.Factories.Comunicacao.ServicoFactory();
        // GET: Catalogo/Portfolio
        public ActionResult Index()
        {
            return View(faPortfolio.GetItens().OrderBy(a => a.Ordem));
        }

        // GET: Catalogo/Portfolio/Manager
        public ActionResult Manager(int? id)
        {
            // Feeds the category dropdown with product categories. A category with CategoriaPai_ID
            // set is shown as Categoria2's name, then " -> ", then its own name, for example
            // "Roupas -> Camisas", and the list is sorted on that shown text.
            ViewBag.Lista = faCategoria.GetByTipoCategoria("Produto").Select(a => new { a.Categoria_ID, Nome = a.CategoriaPai_ID.HasValue ? a.Categoria2.Nome + " -> " + a.Nome : a.Nome }).OrderBy(a => a.Nome);
            return View(faPortfolio.GetObj(id));
        }

        /// <summary>
        /// ValidateInput(false) lets posted fields carry HTML markup without ASP.NET request
        /// validation rejecting them.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(Data.Models.Portfolio model)
        {
            if (ModelState.IsValid)
            {
                faPortfolio.SaveOrUpdate(model);

                return RedirectToAction("Index", new { alert = "create-sucesso" });
            }
            else
            {
                // When the form is shown again after failed validation, Lista holds the category
                // entities themselves, not the projected name list built by the GET action, and
                // Lista2 adds the language list.
                ViewBag.Lista = faCategoria.GetByTipoCategoria("Produto");
                ViewBag.Lista2 = faIdioma.GetItens();
                return View(model);
            }
        }

        [HttpPost, ValidateAntiForgeryToken]
        public JsonResult UpdateCor(int id, int cor)
        {
            // The posted cor is stored as Servico_ID, so it is expected to be one of the Servico
            // ids that Imagens offers through ViewBag.Cores.
            var row = faPortfolioImagem.GetItens().Where(a => a.PortfolioImagem_ID == id).FirstOrDefault();
            row.Servico_ID = cor;
            faPortfolioImagem.Update(row);
            return Json("OK", JsonRequestBehavior.AllowGet);
        }

        [HttpPost, ValidateAntiForgeryToken]
        public JsonResult UpdateOrdem(int id, string ordem)
        {
            var row = faPortfolioImagem.GetItens().Where(a => a.PortfolioImagem_ID == id).FirstOrDefault();
            // The order value posted for an image is kept as text in its Thumbnail field.
            row.Thumbnail = ordem;
            faPortfolioImagem.Update(row);
            return Json("OK", JsonRequestBehavior.AllowGet);
        }

        [HttpPost, ValidateAntiForgeryToken]
        public JsonResult UpdateOrdemPortfolio(int id, string ordem)
        {
            var row = faPortfolio.GetItens().Where(a => a.Portfolio_ID == id).FirstOrDefault();
            // Convert.ToInt32 turns a null ordem into 0 and throws FormatException on non-numeric
            // text.
            row.Ordem = Convert.ToInt32(ordem);
            faPortfolio.Update(row);
            return Json("OK", JsonRequestBehavior.AllowGet);
        }

        // GET: Catalogo/Portfolio/Delete
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // DeleteObj's boolean result only picks which alert key is passed back to Index.
            bool result = faPortfolio.DeleteObj(id);
            if (result)
            {
                return RedirectToAction("Index", new { alert = "delete-sucesso" });
            }
            else
            {
                return RedirectToAction("Index", new { alert = "delete-fail" });
            }
        }

        public ActionResult Imagens(int id)
        {
            // Excluido is compared with != true, so entries whose flag is null count as not
            // deleted, just like false.
            var result = faPortfolio.FindBy(a => a.Excluido != true && a.Portfolio_ID == id).FirstOrDefault();

            if (result != null)
            {
                ViewBag.Id = id;
                var model = new ImagensModel();
                ViewBag.Cores = faServico.GetItens().OrderBy(a => a.Nome);
                // Only images with Ativo set are listed, so images hidden by ExcluirImagem drop
                // out of this screen.
                model.Imagens = faPortfolioImagem.FindBy(a => a.Portfolio_ID == id && a.Ativo == true).ToList();

                return View(model);
            }

            return RedirectToRoute("catalogo.Portfolios", new { alert = "NotFound" });
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult ExcluirImagem(int id)
        {
            // This is a soft delete, and an image that is already inactive or unknown is left
            // untouched.
            var imagem = faPortfolioImagem.FindBy(a => a.Ativo == true && a.PortfolioImagem_ID == id).FirstOrDefault();
            if (imagem != null)
            {
                imagem.Ativo = false;
                faPortfolioImagem.Update(imagem);
            }
            // If no active image matched, the redirect carries id 0 because there is no portfolio
            // to return to.
            return RedirectToAction("imagens", new { alert = "DeleteImagem", id = imagem?.Portfolio_ID ?? 0 });
        }

        [HttpPost, ValidateAntiForgeryToken]
        public virtual ActionResult Upload(string hiddenid)
        {
            // hiddenid carries the portfolio id, and a null value converts to 0.
            int id = Convert.ToInt32(hiddenid);

            var httpRequest = Request.Files;
            var name = "files[]";
            var postedFile = httpRequest[name];
            var pathServidor = "/uploads/imagens/Portfolio/";
            var pathServidortemp = "/uploads/imagens/Portfolio/temp/";
            var FileName = "";
            var fileNameJPG = "";
            var upload = "";
            string erro = null;

            Data.Models.PortfolioImagem model = new Data.Models.PortfolioImagem();
            if (postedFile != null && postedFile.ContentLength > 0)
            {
                var file = postedFile.FileName;
                var stream = postedFile.InputStream;
                // A GUID in "D" format is appended to the name so repeated uploads of the same
                // file don't overwrite each other. For example, foto.png becomes foto<guid>.png
                // for the temp copy and foto<guid>.jpg for the final file.
                var data = Guid.NewGuid().ToString("D");
                FileName = Path.GetFileNameWithoutExtension(file) + data + Path.GetExtension(postedFile.FileName);
                fileNameJPG = Path.GetFileNameWithoutExtension(file) + data + ".jpg";
                upload = pathServidor + FileName;

                string pathString = pathServidortemp + FileName;
                var dirExists = Directory.Exists(HostingEnvironment.MapPath(pathServidortemp));
                if (!dirExists)
                    Directory.CreateDirectory(HostingEnvironment.MapPath(pathServidortemp));

                // The upload is first decoded into a Bitmap and written back to the temp folder in
                // the format its extension names. Extensions that GetImageFormat doesn't know get
                // no temp file.
                System.Drawing.Bitmap img = new System.Drawing.Bitmap(stream);
                ImageFormat formato = GetImageFormat(Path.GetExtension(FileName));
                if (formato != null)
                {
                    using (MemoryStream m = new MemoryStream())
                    {
                        using (FileStream fs = new FileStream(HostingEnvironment.MapPath(pathString), FileMode.Create, FileAccess.ReadWrite))
                        {

                            img.Save(m, formato);
                            byte[] Bytes = m.ToArray();
                            fs.Write(Bytes, 0, Bytes.Length);
                        }
                    }
                }
                // The bitmap is released before ImageFactory opens the temp file.
                img.Dispose();

                try
                {
                    try
                    {
                        var folderExists = Directory.Exists(HostingEnvironment.MapPath(pathServidor));
                        if (!folderExists)
                            Directory.CreateDirectory(HostingEnvironment.MapPath(pathServidor));
                        using (FileStream fs = new FileStream(Server.MapPath(pathServidor + fileNameJPG), FileMode.Create))
                        {
                            using (ImageFactory imageFactory = new ImageFactory(preserveExifData: false))
                            {
                                // The ResizeLayer uses 1280x1920 as its target size with
                                // ResizeMode.Min. The output is then encoded as WebP at quality 80
                                // and written to the .jpg path.
                                System.Drawing.Size size = new System.Drawing.Size(1280, 1920);
                                ResizeLayer resizeLayer = new ResizeLayer(size, ResizeMode.Min);
                                imageFactory.Load(HostingEnvironment.MapPath(pathServidortemp + FileName))
                            .Resize(resizeLayer)
                            .Format(new WebPFormat())
                            .Quality(80)
                            .Save(fs);

                                // The database row is saved only after the encoded image has been
                                // written, so a failed encode leaves no row.
                                model.Imagem = pathServidor + fileNameJPG;
                                model.Ativo = true;
                                model.Portfolio_ID = id;
                                faPortfolioImagem.Save(model);
                                imageFactory.Dispose();
                            }
                            fs.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        // The inner catch takes every exception from the save, so the outer catch
                        // only sees exceptions thrown while this handler runs, for example by
                        // ArquivoLog. Both handlers log the id, the exception and the original
                        // file name, then keep the message for the response.
                        ArquivoLog(id + "Erro ao salvar foto do imovel registro: " + ex.InnerException + ex.Message + file, "savepasta", "imagens");
                        erro = ex.Message;
                    }
                }
                catch (Exception ex)
                {
                    ArquivoLog(id + "Erro ao salvar foto do imovel pasta: " + ex.InnerException + ex.Message + file, "savepasta", "imagens");
                    erro = ex.Message;
                }
                // The temp copy is removed whether or not the save succeeded. File.Delete does not
                // throw when the file is absent.
                System.IO.File.Delete(HostingEnvironment.MapPath(pathString));

            }
            var result = new
            {
                files = new[]
          {
                new
                {
                    // The response holds a single file entry. name stays null when nothing was
                    // saved, size is 0 when no file was posted, and url and thumbnailUrl are null
                    // when an error was recorded.
                    name = model.Imagem,
                    type = "image/webp",
                    size = postedFile != null ? postedFile.ContentLength : 0,
                    url = erro == null ? pathServidor + fileNameJPG : null,
                    thumbnailUrl = erro == null ? pathServidor + fileNameJPG : null,
                    error = erro
                },
             }
            };
            return Json(result);


        }
        /// <summary>
        /// Every call creates a log file under the application's postnotification/&lt;folder&gt;/
        /// directory. The file name is type followed by the UTC time as yyyyMMddHHmmssfff, and the
        /// directory is created if missing. The writer opens in append mode, so two calls within
        /// the same millisecond add to the same file.
        /// </summary>
        public void ArquivoLog(string message, string folder, string type)
        {
            DateTime date = DateTime.UtcNow;
            string path = AppDomain.CurrentDomain.BaseDirectory + "postnotification/" + folder + "/" + type + date.ToString("yyyyMMddHHmmssfff") + ".txt";

            DirectoryInfo info = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "postnotification/" + folder + "/");
            if (!info.Exists)
                info.Create();

            using (StreamWriter sw = new StreamWriter(path, true))
            {
                sw.WriteLine(message);
            }
        }

        private static ImageFormat GetImageFormat(string extensao)
        {
            // Matching ignores case, and a null extension is treated as empty text, which gives
            // null.
            switch ((extensao ?? "").ToLowerInvariant())
            {
                case ".png": return ImageFormat.Png;
                case ".jpg":
                case ".jpeg": return ImageFormat.Jpeg;
                case ".bmp": return ImageFormat.Bmp;
                case ".tiff": return ImageFormat.Tiff;
                case ".gif": return ImageFormat.Gif;
                // Any other extension, such as .webp, yields null, which tells Upload to skip
                // writing the temp file.
                default: return null;
            }
        }

        /// <summary>
        /// Returns true when the folder already exists or is created, and false only when
        /// CreateDirectory throws.
        /// </summary>
        private bool CreateFolderIfNeeded(string path)
        {
            bool result = true;
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (Exception)
                {
                    result = false;
                }
            }
            return result;
        }

        public System.Drawing.Image ScaleImage(System.Drawing.Image image, int maxWidth, int maxHeight)
        {
            // The smaller of the two ratios keeps the aspect ratio and fits both limits. With
            // 4000x3000 and limits of 1280x1920, ratioX is 0.32 and ratioY is 0.64, so the result
            // is 1280x960. Smaller images are enlarged, so 640x480 with the same limits also
            // becomes 1280x960.
            var ratioX = (double)maxWidth / image.Width;
            var ratioY = (double)maxHeight / image.Height;
            var ratio = Math.Min(ratioX, ratioY);

            // The casts to int truncate, so a side can come out one pixel short of the exact
            // product.
            var newWidth = (int)(image.Width * ratio);
            var newHeight = (int)(image.Height * ratio);

            var newImage = new System.Drawing.Bitmap(newWidth, newHeight);

            using (var graphics = System.Drawing.Graphics.FromImage(newImage))
                graphics.DrawImage(image, 0, 0, newWidth, newHeight);

            // The caller owns the new bitmap and must dispose it, while the source image is left
            // open.
            return newImage;
        }
    }
}
