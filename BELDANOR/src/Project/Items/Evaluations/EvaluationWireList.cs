using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BELDANOR.References;
using BELDANOR.Project.Excel;
namespace BELDANOR.Project.Items.Evaluations
{
    /// <summary>
    /// One row of the wire evaluation: as the Excel wire list, for evaluation pages. As template
    /// the column properties hold the target cell or text box key; as row they hold the values.
    /// </summary>
    public class EvaluationWireList : EvaluationItem
    {
        public string Name { get; set; } = "";
        public string Sheet { get; set; } = "";
        public int Rows { get; set; } = 1;
        public string FilterA { get; set; } = "";
        public string FilterB { get; set; } = "";
        public string FilterValueA { get; set; } = "";
        public string FilterValueB { get; set; } = "";
        public string DisplayStartpoint { get; set; } = "";
        public string PageType { get; set; } = "";
        public string AspGeneratedKey { get; set; } = "";
        public string AspGeneratedLabel { get; set; } = "";
        public string SystemGeneratedKey { get; set; } = "";
        public string SystemGeneratedLabel { get; set; } = "";
        public string SystemSequence { get; set; } = "";
        public string WireUid { get; set; } = "";
        public string WireStart { get; set; } = "";
        public string WirePower { get; set; } = "";
        public string WireCurrent { get; set; } = "";
        public string ArticleName { get; set; } = "";
        public string AdditionalName { get; set; } = "";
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

        public void InputRefWire(RefWire reference)
        {
            ListInput.Copy(this, reference);
        }

        /// <summary>
        /// Takes in the datapoint a wire is matched with and the port it is wired to.
        /// </summary>
        public void InputRefMatching(RefDatapoint datapoint, RefPort port)
        {
            ListInput.Copy(this, datapoint);
            ListInput.Copy(this, port);
        }

    }
}
