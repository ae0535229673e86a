using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BELDANOR.References;
using BELDANOR.Project.Excel;
namespace BELDANOR.Project.Items.Evaluations
{
    /// <summary>
    /// One row of the total evaluation: as the Excel total list, for evaluation pages. As template
    /// the column properties hold the target cell or text box key; as row they hold the values.
    /// </summary>
    public class EvaluationTotalList : EvaluationItem
    {
        public string Name { get; set; } = "";
        public string Sheet { get; set; } = "";
        public int Rows { get; set; } = 1;
        public string FilterA { get; set; } = "";
        public string FilterB { get; set; } = "";
        public string FilterValueA { get; set; } = "";
        public string FilterValueB { get; set; } = "";
        public bool AddArticles { get; set; } = false;
        public bool AddAdditionals { get; set; } = false;
        public bool AddBusDevices { get; set; } = false;
        public bool AddDatapointsProtocol { get; set; } = false;
        public bool AddDatapointsProtocolType { get; set; } = false;
        public bool AddDatapointsProtocolTypeLvb { get; set; } = false;
        public bool AddDatapointsProtocolTypeSignal { get; set; } = false;
        public bool AddRoomTypes { get; set; } = false;
        public bool AddWiresConnections { get; set; } = false;
        public bool AddWiresDistance { get; set; } = false;
        public bool AddWiresPoints { get; set; } = false;
        public bool ObserveMark { get; set; } = false;
        public string PageType { get; set; } = "";
        public string AspGeneratedKey { get; set; } = "";
        public string AspGeneratedLabel { get; set; } = "";
        public string SystemGeneratedKey { get; set; } = "";
        public string SystemGeneratedLabel { get; set; } = "";
        public string ArticleType { get; set; } = "";
        public string ArticleName { get; set; } = "";
        public string ArticleDescription { get; set; } = "";
        public string ArticleGroup { get; set; } = "";
        public string ArticleManufacturerL { get; set; } = "";
        public string ArticleManufacturerS { get; set; } = "";
        public string ArticleOrder { get; set; } = "";
        public string ArticleUnit { get; set; } = "";
        public string ArticleQuantity { get; set; } = "";
        public string ArticleMark { get; set; } = "";
        public bool ArticleOnSite { get; set; } = false;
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

        public void InputRefArticle(RefArticle reference)
        {
            ListInput.Copy(this, reference);
        }

        public EvaluationTotalList Clone()
        {
            return (EvaluationTotalList)MemberwiseClone();
        }

    }
}
