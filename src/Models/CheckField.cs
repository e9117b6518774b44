/*
 * Holds the settings of a checkbox form field, built with one constructor call.
 */
using System.Web;
using System.Web.Mvc;

namespace Plataforma.Models
{
    public class CheckField
    {
        /// <summary>
        /// Required defaults to an empty string and Col to 12; the values are stored unchanged and
        /// nothing checks them.
        /// </summary>
        public CheckField(string Label, string Name, bool Value, string Required = "", int Col = 12)
        {
            this.Value = Value;
            this.Col = Col;
            this.Required = Required;
            this.Name = Name;
            this.Label = Label;
        }

        public string Label { get; set; }
        public string Name { get; set; }
        public bool Value { get; set; }
        public string Required { get; set; }
        public int Col { get; set; }
    }
}
