/*
 * Holds one template datapoint entry as plain strings: a protocol value plus one string per
 * datapoint type code. Each string defaults to empty rather than null, and the class has no
 * behavior of its own.
 */
namespace BELDANOR.References.Evaluations
{
    public class TemplateEvaluationSystemDatapoints
    {
        public string DatapointProtocol { get; set; } = "";
        /// <summary>
        /// Each type-code property is independent free text; nothing here checks its format or
        /// value, so an empty string or any other string is accepted.
        /// </summary>
        public string DatapointBI { get; set; } = "";
        public string DatapointBO { get; set; } = "";
        public string DatapointAI { get; set; } = "";
        public string DatapointAO { get; set; } = "";
        public string DatapointAV { get; set; } = "";
        public string DatapointCAL { get; set; } = "";
        public string DatapointDEV { get; set; } = "";
        public string DatapointEE { get; set; } = "";
        public string DatapointKO { get; set; } = "";
        public string DatapointLP { get; set; } = "";
        public string DatapointMI { get; set; } = "";
        public string DatapointMV { get; set; } = "";
        public string DatapointNC { get; set; } = "";
        public string DatapointSCHED { get; set; } = "";
        public string DatapointSV { get; set; } = "";
        public string DatapointTLOG { get; set; } = "";
        public string DatapointVDI { get; set; } = "";
        public string DatapointZE { get; set; } = "";
    }
}
