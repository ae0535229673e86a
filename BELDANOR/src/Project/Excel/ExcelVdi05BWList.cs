using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BELDANOR.References;

namespace BELDANOR.Project.Excel
{
    /// <summary>
    /// One row of the VDI 3814 (05 BW) function list: the function list entry of a datapoint,
    /// scaled by the component factor; rows of one component, system or station merge into one. As
    /// template the column properties hold the target cell or text box key; as row they hold the
    /// values.
    /// </summary>
    public class ExcelVdi05BWList : ExcelItem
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
        public string PageType { get; set; } = "";
        public string AspGeneratedKey { get; set; } = "";
        public string AspGeneratedLabel { get; set; } = "";
        public string SystemGeneratedKey { get; set; } = "";
        public string SystemGeneratedLabel { get; set; } = "";
        public string VdiCounter { get; set; } = "";
        public string VdiName { get; set; } = "";
        public string VdiDescription { get; set; } = "";
        public string VdiNote { get; set; } = "";
        public string VdiError { get; set; } = "";
        [JsonIgnore]
        public MarkReference Mark { get; set; }
        [JsonIgnore]
        public List<ExcelVdi05BWList> SubList { get; set; } = new List<ExcelVdi05BWList>();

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

        private static readonly string[] Keys = { "Name", "Template", "Sheet", "FilterA", "FilterB", "FilterValueA", "FilterValueB", "PageType", "AspGeneratedKey", "AspGeneratedLabel", "SystemGeneratedKey", "SystemGeneratedLabel", "VdiName", "VdiDescription", "VdiNote", "VdiError" };

        public void InputFunctionlistReference(Functionlist05BWReference reference)
        {
            ListInput.Copy(this, reference);
        }

        public void InputRefDatapoint(RefDatapoint datapoint)
        {
            ListInput.Copy(this, datapoint);
        }

        /// <summary>
        /// Takes the datapoint's VDI entry (its name and comment) as the row's name and note.
        /// </summary>
        public void InputRefDatapointVdi(RefDatapoint datapoint)
        {
            ListInput.Copy(this, datapoint);
            VdiName = datapoint.DatapointVdi;
            VdiNote = datapoint.DatapointVdiComment;
        }

        /// <summary>
        /// Takes the datapoint's LVB entry as the row's name, as looked up ("LVB - Hardware - ...").
        /// </summary>
        public void InputRefDatapointLvb(RefDatapoint datapoint)
        {
            ListInput.Copy(this, datapoint);
            VdiName = "LVB - Hardware - " + datapoint.DatapointLvb;
            VdiNote = datapoint.DatapointVdiComment;
        }

        /// <summary>
        /// Multiplies the function list counts by the component factor.
        /// </summary>
        public void InputRefComponentFactor(int factor)
        {
            ListInput.Scale(this, factor, Keys);
        }

        /// <summary>
        /// Adds the counts of another row to this one and keeps it in SubList.
        /// </summary>
        public void MergeLists(ExcelVdi05BWList other)
        {
            ListInput.Merge(this, other, Keys);
            if (other.VdiError.Length > 0)
                VdiError = other.VdiError;
            SubList.Add(other);
        }

    }
}
