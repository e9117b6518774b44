/*
 * Carries the values for a select form field, including a FieldID beside Name and Value.
 */
using System.Web;
using System.Web.Mvc;

namespace Plataforma.Models
{
    public class SelectField
    {
        /// <summary>
        /// Every argument is copied unchanged into its property; Required defaults to an empty
        /// string and Col to 12, and no value is validated.
        /// </summary>
        public SelectField(string Label, string Name, string Value, string FieldID, string Required = "", int Col = 12)
        {
            this.Value = Value;
            this.Col = Col;
            this.Required = Required;
            this.Name = Name;
            this.Label = Label;
            this.FieldID = FieldID;
        }

        public string Label { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string FieldID { get; set; }
        public string Required { get; set; }
        public int Col { get; set; }
    }
}
