using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BELDANOR.References;
using BELDANOR.Project.Excel;
namespace BELDANOR.Project.Items.Evaluations
{
    /// <summary>
    /// One row of the consumption evaluation: a system's consumers summed per voltage column
    /// (Column1..Column15). As template the column properties hold the target cell or text box key;
    /// as row they hold the values.
    /// </summary>
    public class EvaluationConsumptionList : EvaluationItem
    {
        public string Name { get; set; } = "";
        public string Sheet { get; set; } = "";
        public int Rows { get; set; } = 1;
        public string FilterA { get; set; } = "";
        public string FilterB { get; set; } = "";
        public string FilterValueA { get; set; } = "";
        public string FilterValueB { get; set; } = "";
        public string PageType { get; set; } = "";
        public string AspGeneratedKey { get; set; } = "";
        public string AspGeneratedLabel { get; set; } = "";
        public string SystemGeneratedKey { get; set; } = "";
        public string SystemGeneratedLabel { get; set; } = "";
        public string Column1 { get; set; } = "";
        public string Column2 { get; set; } = "";
        public string Column3 { get; set; } = "";
        public string Column4 { get; set; } = "";
        public string Column5 { get; set; } = "";
        public string Column6 { get; set; } = "";
        public string Column7 { get; set; } = "";
        public string Column8 { get; set; } = "";
        public string Column9 { get; set; } = "";
        public string Column10 { get; set; } = "";
        public string Column11 { get; set; } = "";
        public string Column12 { get; set; } = "";
        public string Column13 { get; set; } = "";
        public string Column14 { get; set; } = "";
        public string Column15 { get; set; } = "";
        [JsonIgnore]
        public MarkReference Mark { get; set; }

        public string GetJson()
        {
            return ListInput.Json(this);
        }

        /// <summary>
        /// Takes the values of the component and of its page (page type, generated keys).
        /// </summary>
        public void InputRefComponent(RefComponent reference)
        {
            ListInput.Copy(this, reference?.pageReference);
            ListInput.Copy(this, reference);
        }

        private static readonly string[] Columns = { "Column1", "Column2", "Column3", "Column4", "Column5", "Column6", "Column7", "Column8", "Column9", "Column10", "Column11", "Column12", "Column13", "Column14", "Column15" };

        /// <summary>
        /// Sets every consumption column to "0", the start of a sum.
        /// </summary>
        public void InputZero()
        {
            foreach (string column in Columns)
                GetType().GetProperty(column).SetValue(this, "0");
        }

        /// <summary>
        /// Marks the row as the sum row of the list.
        /// </summary>
        public void InputSum()
        {
            SystemGeneratedKey = "\u03a3";
            SystemGeneratedLabel = "\u03a3";
        }

    }
}
