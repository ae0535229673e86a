using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BELDANOR.References;

namespace BELDANOR.Project.Excel
{
    /// <summary>
    /// One row of the interface list: an interface of a component. As template the column
    /// properties hold the target cell or text box key; as row they hold the values.
    /// </summary>
    public class ExcelInterfaceList : ExcelItem
    {
        public string Name { get; set; } = "";
        public string Template { get; set; } = "";
        public string Sheet { get; set; } = "";
        public int Row { get; set; } = 1;
        public bool Optimize { get; set; } = false;
        public string FilterA { get; set; } = "";
        public string FilterB { get; set; } = "";
        public string FilterValueA { get; set; } = "";
        public string FilterValueB { get; set; } = "";
        public string InterfaceKey { get; set; } = "";
        public string InterfaceCounter { get; set; } = "";
        public string PageType { get; set; } = "";
        public string AspGeneratedKey { get; set; } = "";
        public string AspGeneratedLabel { get; set; } = "";
        public string SystemGeneratedKey { get; set; } = "";
        public string SystemGeneratedLabel { get; set; } = "";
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

        public void InputRefInterface(RefInterface reference)
        {
            ListInput.Copy(this, reference);
        }

    }
}
