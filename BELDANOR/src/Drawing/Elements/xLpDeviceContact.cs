/*
 * Holds one loop contact's type, pin counter and pin names, and raises PropertyChanged whenever a
 * public property is set. GetJson and SetJson map these three values to the short keys "T", "P"
 * and "N". GetRefLoop copies them into a RefLpContact, and Clone and Copy build new instances from
 * them. The reference value is left out of all of these.
 */
using Newtonsoft.Json.Linq;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.References;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace BELDANOR.Drawing.Elements
{
    [Editor("LoopPinsCounter", typeof(CustomDropDownLoop))]
    [Editor("LoopType", typeof(CustomDropDownLoopContact))]
    public class xLpDeviceContact : INotifyPropertyChanged
    {
        public xLpDeviceContact()
        {
            // Defaults leave every string empty rather than null and the type set to Switch.
            InitializeDefaults();
        }

        private void InitializeDefaults()
        {
            loopType = LoopContactType.Switch;
            loopPinsCounter = "";
            loopReference = "";
            loopPinsName = "";
        }

        public JObject GetJson()
        {
            var json = new JObject 
            { 
                { "T", LoopHelper.SerializeContactType(loopType) }, 
                { "P", loopPinsCounter }, 
                { "N", loopPinsName } 
            };
            return json;
        }

        public void SetJson(JObject json)
        {
            // "T" is required: if the key is missing, the indexer yields null and ToString throws.
            loopType = LoopHelper.DeserializeContactType(json["T"]!.ToString());
            // A missing "P" or "N" becomes null, not the empty default. The private setters are
            // written directly, so loading raises no PropertyChanged.
            loopPinsCounter = json["P"]?.ToString();
            loopPinsName = json["N"]?.ToString();
        }

        public RefLpContact GetRefLoop()
        {
            RefLpContact RefContact = new RefLpContact
            {
                 ContactType = loopType,
                 ContactPins = loopPinsCounter,
                 ContactNames = loopPinsName,
            };
            return RefContact;
        }

        /// <summary>
        /// Clone and Copy give the same result: loopReference is not copied and stays "" from the
        /// constructor.
        /// </summary>
        public xLpDeviceContact Clone()
        {
            xLpDeviceContact Clone = new xLpDeviceContact()
            {
                loopType = this.loopType,
                loopPinsCounter = this.loopPinsCounter,
                loopPinsName = this.loopPinsName,
            };
            return Clone;
        }

        public xLpDeviceContact Copy()
        {
            xLpDeviceContact Copy = new xLpDeviceContact()
            {
                loopType = this.loopType,
                loopPinsCounter = this.loopPinsCounter,
                loopPinsName = this.loopPinsName,
            };
            return Copy;
        }



        /// <summary>
        /// Private auto-properties hold the values. Only the public wrappers raise change
        /// notifications.
        /// </summary>
        LoopContactType loopType { get; set; }
        [Category("Basic")]
        public LoopContactType LoopType { get { return loopType; } set { loopType = value;
                OnContactPropertyChanged(nameof(LoopType)); } }

        string loopPinsCounter { get; set; }
        [Category("Basic")]
        public string LoopPinsCounter { get { return loopPinsCounter; } set { loopPinsCounter = value;
                OnContactPropertyChanged(nameof(LoopPinsCounter)); } }

        string loopPinsName { get; set; }
        [Category("Basic")]
        public string LoopPinsName { get { return loopPinsName; } set { loopPinsName = value;
                OnContactPropertyChanged(nameof(LoopPinsName)); } }

        string loopReference { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        [Category("Basic")]
        [Display(AutoGenerateField = false)]
        public string LoopReference { get { return loopReference; } set { loopReference = value;
                OnContactPropertyChanged(nameof(LoopReference)); } }
        public event PropertyChangedEventHandler? PropertyChanged;
        protected void OnContactPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

    }
}
