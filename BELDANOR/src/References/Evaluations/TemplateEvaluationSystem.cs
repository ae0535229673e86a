/*
 * Describes one evaluation system template: a name, description, keys and labels held as strings
 * that default to empty, plus a list of datapoint records.
 */
using System.Collections.Generic;

namespace BELDANOR.References.Evaluations
{
    public class TemplateEvaluationSystem
    {
        public string SystemName { get; set; } = "";
        public string SystemDescription { get; set; } = "";
        public string SystemKey { get; set; } = "";
        public string SystemGeneratedKey { get; set; } = "";
        public string SystemGeneratedLabel { get; set; } = "";
        public string AspGeneratedKey { get; set; } = "";
        public string AspGeneratedLabel { get; set; } = "";

        /// <summary>
        /// Starts as an empty list rather than null; because it is private, only this class can
        /// reach it.
        /// </summary>
        private List<TemplateEvaluationSystemDatapoints> SystemDatapoints { get; set; } = new List<TemplateEvaluationSystemDatapoints>();

        public TemplateEvaluationSystem()
        {

        }
    }
}
