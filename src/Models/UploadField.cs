/*
 * Carries the values for an upload form field, with a Counter beside the usual label, name, value,
 * Required and Col.
 */
using System.Web;
using System.Web.Mvc;

namespace Plataforma.Models
{
    public class UploadField
    {
        /// <summary>
        /// Defaults are Required empty, Col 12 and Counter 1; the constructor stores each argument
        /// unchanged.
        /// </summary>
        public UploadField(string Label, string Name, string Value, string Required = "", int Col = 12, int Counter = 1)
        {
            this.Value = Value;
            this.Col = Col;
            this.Required = Required;
            this.Name = Name;
            this.Label = Label;
            this.Counter = Counter;
        }

        public string Label { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string Required { get; set; }
        public int Col { get; set; }
        public int Counter { get; set; }
    }
}
