/*
 * Maintains Representante records in the Pessoas area through list, form and delete actions, and
 * imports records in bulk from a CSV upload posted to Index. The import first marks each record
 * that is neither Habilitado nor already Excluido as Excluido. It then decodes the file and loads
 * it into a DataTable, splits each line on semicolons, and saves one new record for every line
 * that has seven fields. The form views need ViewBag.Lista to hold the states ordered by name.
 */
using Framework.Tools;
using LumenWorks.Framework.IO.Csv;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;
using Plataforma.Controllers;
namespace Plataforma.Areas.Pessoas.Controllers
{
    public class RepresentanteController : BaseController
    {
        private Framework.Factories.Pessoas.RepresentanteFactory faRepresentante = new Framework.Factories.Pessoas.RepresentanteFactory();
        private Framework.Factories.CMS.IdiomaFactory faIdioma = new Framework.Factories.CMS.IdiomaFactory();
        private Framework.Factories.CMS.EstadoFactory faEstado = new Framework.Factories.CMS.EstadoFactory();

        //
        // GET: /Pessoas/Representante/

        public ActionResult Index()
        {
            return View(faRepresentante.GetItens());
        }

        public ActionResult Manager(int? id)
        {
            // The form's state dropdown reads this list.
            ViewBag.Lista = faEstado.GetItens().OrderBy(a => a.Nome);
            return View(faRepresentante.GetObj(id));
        }

        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(Data.Models.Representante model)
        {
            if (ModelState.IsValid)
            {
                faRepresentante.SaveOrUpdate(model);
                return RedirectToAction("Index", new { message = "create-sucesso" });
            }else{
                ViewBag.Lista = faEstado.GetItens().OrderBy(a => a.Nome);
                return View(model);
            }
        }

        /// <summary>
        /// The upload parameter is replaced by Request.Files["files[]"], so the file must be posted
        /// under that field name.
        /// </summary>
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Index(HttpPostedFileBase upload)
        {
            if (ModelState.IsValid)
            {
                upload = Request.Files["files[]"];
                if (upload != null && upload.ContentLength > 0)
                {
                    // The extension check is case-sensitive: "dados.CSV" is rejected.
                    if (upload.FileName.EndsWith(".csv"))
                    {
                        // Habilitado or Excluido values of false or null both qualify here. This
                        // runs before the file is parsed, so those records stay marked even if no
                        // line is imported.
                        foreach (var item in faRepresentante.GetItens().Where(a => a.Habilitado != true && a.Excluido != true))
                        {
                            item.Excluido = true;
                            faRepresentante.Update(item);
                        }

                        Stream stream = upload.InputStream;
                        DataTable csvTable = new DataTable();
                        // Reads the whole upload into memory, with ContentLength bytes as the
                        // limit.
                        byte[] bytes = new BinaryReader(stream).ReadBytes(upload.ContentLength);
                        string texto;
                        // Strict UTF-8 (throwOnInvalidBytes) with any BOM trimmed; invalid bytes
                        // throw DecoderFallbackException, and the bytes are then decoded as
                        // ISO-8859-1, which maps every byte value.
                        try { texto = new UTF8Encoding(false, true).GetString(bytes).TrimStart('\uFEFF'); }
                        catch (DecoderFallbackException) { texto = Encoding.GetEncoding("ISO-8859-1").GetString(bytes); }
                        // The CsvReader treats the first line as headers. The code reads only the
                        // first column, so each semicolon-separated line is expected to land whole
                        // in it, since CsvReader splits on commas by default.
                        using (CsvReader csvReader = new CsvReader(new StringReader(texto), true))
                        {
                            csvTable.Load(csvReader);
                        }

                        // Splits the header on semicolons that are followed by an even number of
                        // double quotes, which means semicolons outside quotes: a;"b;c";d becomes
                        // a, "b;c" and d.
                        string[] campos = Regex.Split(csvTable.Columns[0].ToString(), ";(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)");

                        foreach (DataRow linha in csvTable.Rows)
                        {
                            Data.Models.Representante model = new Data.Models.Representante();
                            model.Habilitado = false;
                            model.Ativo = true;

                            // Each data line is split with the same quote-aware pattern as the
                            // header.
                            string[] linhas = Regex.Split(linha.ItemArray[0].ToString(), ";(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)");
                            // Lines that do not have exactly seven fields are skipped without any
                            // error.
                            if (linhas.Length == 7)
                            {
                                // Field positions are fixed; the header only decides which fields
                                // are assigned. Parts are appended in header order, so RUA "Rua
                                // A", NUMERO "10" and BAIRRO "Centro" give "Rua A, 10 - Centro".
                                foreach (var campo in campos)
                                {
                                    if (campo.Equals("NOME_CLIENTE")) model.Empresa = linhas[0].ToString();
                                    if (campo.Equals("TELEFONE")) model.Telefone = linhas[6].ToString();
                                    if (campo.Equals("RUA")) model.Endereco = linhas[1].ToString();
                                    if (campo.Equals("NUMERO")) model.Endereco = model.Endereco + ", " + linhas[2].ToString();
                                    if (campo.Equals("BAIRRO")) model.Endereco = model.Endereco + " - " + linhas[3].ToString();
                                    // The CIDADE value is stored in Nome.
                                    if (campo.Equals("CIDADE")) model.Nome = linhas[4].ToString();
                                    if (campo.Equals("UF"))
                                    {
                                        // Compares the uppercased, accent-stripped state Sigla
                                        // with the raw UF field, loading the states again for each
                                        // line; when nothing matches, Estado_ID is left unset.
                                        var c = faEstado.GetItens().Where(a => Helpers.RemoverAcentos(a.Sigla.ToUpper()).Equals(linhas[5])).FirstOrDefault();
                                        if (c != null)
                                            model.Estado_ID = c.Estado_ID;
                                    }
                                }
                                faRepresentante.Save(model);
                            }
                        }
                        // Redirects after a .csv import even when every line was skipped.
                        return RedirectToAction("Index", new { message = "upload-sucesso" });
                    }
                    else
                    {
                        // For a wrong extension, the list is shown again with the error, and the
                        // earlier marking is not undone.
                        ModelState.AddModelError("Arquivo", "Formato do arquivo não é suportado");
                        return View(faRepresentante.GetItens());
                    }

                }
                else
                {
                    ModelState.AddModelError("Arquivo", "Faça o Upload do arquivo");
                }
            }
            // Reached when ModelState is invalid or no file content arrived.
            return View(faRepresentante.GetItens());
        }


        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // The bool from DeleteObj chooses the message code sent back to Index.
            bool result = faRepresentante.DeleteObj(id);
            if (result) return RedirectToAction("Index", new { message = "delete-sucesso" });
            else return RedirectToAction("Index", new { message = "delete-fail" });
        }
    }
}
