using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using BELDANOR.References;
using BELDANOR.Project.Excel;
namespace BELDANOR.Project.Items.Evaluations
{
    /// <summary>
    /// One row of the system evaluation: as the Excel system list, for evaluation pages. As
    /// template the column properties hold the target cell or text box key; as row they hold the
    /// values.
    /// </summary>
    public class EvaluationSystemList : EvaluationItem
    {
        public string Name { get; set; } = "";
        public string Sheet { get; set; } = "";
        public int Rows { get; set; } = 1;
        public string FilterA { get; set; } = "";
        public string FilterB { get; set; } = "";
        public string FilterValueA { get; set; } = "";
        public string FilterValueB { get; set; } = "";
        public bool Datapoints { get; set; } = false;
        public string PageType { get; set; } = "";
        public string AspGeneratedKey { get; set; } = "";
        public string AspGeneratedLabel { get; set; } = "";
        public string SystemGeneratedKey { get; set; } = "";
        public string SystemGeneratedLabel { get; set; } = "";
        public string DatapointProtocol { get; set; } = "";
        public string DatapointAI { get; set; } = "";
        public string DatapointAO { get; set; } = "";
        public string DatapointAV { get; set; } = "";
        public string DatapointBI { get; set; } = "";
        public string DatapointBO { get; set; } = "";
        public string DatapointBV { get; set; } = "";
        public string DatapointCAL { get; set; } = "";
        public string DatapointDEV { get; set; } = "";
        public string DatapointEE { get; set; } = "";
        public string DatapointKO { get; set; } = "";
        public string DatapointLP { get; set; } = "";
        public string DatapointMI { get; set; } = "";
        public string DatapointMO { get; set; } = "";
        public string DatapointMV { get; set; } = "";
        public string DatapointNC { get; set; } = "";
        public string DatapointSCHED { get; set; } = "";
        public string DatapointSV { get; set; } = "";
        public string DatapointTLOG { get; set; } = "";
        public string DatapointVDI { get; set; } = "";
        public string DatapointZE { get; set; } = "";
        [JsonIgnore]
        public MarkReference Mark { get; set; }
        [JsonIgnore]
        public List<EvaluationSystemList> Children { get; set; } = new List<EvaluationSystemList>();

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

        /// <summary>
        /// Empties the row's values (keys, protocol and counts), so a repeated system shows once.
        /// </summary>
        public void InputClear()
        {
            ListInput.Clear(this, new[] { "AspGeneratedKey", "AspGeneratedLabel", "SystemGeneratedKey", "SystemGeneratedLabel", "DatapointProtocol" }.Concat(typeof(EvaluationSystemList).GetProperties().Select(p => p.Name).Where(n => n.StartsWith("Datapoint") && n != "Datapoints")).ToArray());
        }

    }
}
