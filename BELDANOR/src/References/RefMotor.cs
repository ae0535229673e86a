/*
 * Builds a motor reference from a stored SqlElement row and produces its generated key.
 * InputSqlElement copies the X-columns into string properties, parses the cluster number, base
 * flag, place and location, and fills the contact and mount lists from JSON arrays.
 * UpdateGenerated combines the Page with this motor in a RefKeyIndex and asks KeyGenerator for a
 * key chosen by MotorPlace. It publishes that key through Generated, and it reads whatever Page
 * holds at the moment of the call.
 */
using Newtonsoft.Json.Linq;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Sql;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;

namespace BELDANOR.References
{
    public class RefMotor : RefLoop, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public Guid Pid { get; set; } = Guid.Empty;
        public Guid Uid { get; set; } = Guid.Empty;

        /// <summary>
        /// Only changes made through the Generated setter notify listeners; UpdateGenerated resets
        /// this field directly.
        /// </summary>
        private string generated = "";
        public string Generated
        {
            get { return generated; }
            set
            {
                if (generated != value)
                {
                    generated = value;
                    OnPropertyChanged("Generated");
                }
            }
        }
        public string MotorUnique { get; set; } = "";
        public string MotorKey { get; set; } = "";
        public string MotorCounter { get; set; } = "";
        public string MotorLabel { get; set; } = "";
        public string MotorType { get; set; } = "";
        public string MotorFunction { get; set; } = "";
        public string MotorInstallation { get; set; } = "";
        public string MotorTechnical { get; set; } = "";
        public string MotorEngraved { get; set; } = "";
        public string MotorSymbol { get; set; } = "";
        public string MotorMark { get; set; } = "";

        public List<RefLoopContact> MotorContacts { get; set; } = new List<RefLoopContact>();
        public List<RefLoop> MotorPins { get; set; } = new List<RefLoop>();
        public ObservableCollection<RefLoop> MotorDataPins = new ObservableCollection<RefLoop>();

        public int MotorCluster { get; set; }
        public List<RefLoopMount> MotorMounts { get; set; } = new List<RefLoopMount>();
        public bool MotorBase { get; set; }
        public LoopPlace MotorPlace { get; set; }
        public int Sequence { get; set; }
        public PageReference Page { get; set; } = new PageReference();
        public System.Windows.Point Location { get; set; }
        public RefMotor()
        { }
        public void InputSqlElement(SqlElement sql)
        {
            Pid = sql.Pid;
            // An empty Uid text maps to Guid.Empty; any other text must be a valid Guid string, or
            // the Guid constructor throws.
            Uid = sql.Uid == "" ? Guid.Empty : new Guid(sql.Uid);
            MotorUnique = sql.X35;
            MotorKey = sql.X36;
            MotorCounter = sql.X37;
            MotorLabel = sql.X38;
            MotorType = sql.X39;
            MotorFunction = sql.X40;
            MotorInstallation = sql.X41;
            MotorTechnical = sql.X42;
            MotorEngraved = sql.X43;
            MotorSymbol = sql.X46;
            MotorMark = sql.X47;
            // Empty or non-numeric X10 gives 0, so "12" becomes 12 and "abc" becomes 0.
            MotorCluster = int.TryParse(sql.X10, out int intValue) ? intValue : 0;
            // Only the exact text "1" counts as true; "true" or "0" leave MotorBase false.
            MotorBase = sql.X11 == "1";
            MotorPlace = LoopHelper.DeserializePlace(sql.X12);
            // Only the first deserialized point is kept as the motor's location.
            Location = PointSerializer.Deserialize(sql.Points)[0];

            // When both JSON columns are empty, parsing is skipped and both lists stay empty.
            if (string.IsNullOrEmpty(sql.X24) && string.IsNullOrEmpty(sql.X22))
            { return; }

            // Contacts come from X24, with an empty X24 read as "[]", and mounts come from X22.
            // Any exception while parsing is swallowed, so the lists keep whatever items were
            // added before the failure.
            try
            {
                foreach (JObject O in JArray.Parse(string.IsNullOrEmpty(sql.X24) ? "[]" : sql.X24))
                {
                    RefLoopContact L = new RefLoopContact();
                    L.SetJson(O);
                    MotorContacts.Add(L);
                }

                foreach (var O in JArray.Parse(sql.X22))
                {
                    RefLoopMount L = new RefLoopMount();
                    L.SetJson((JObject)O);
                    MotorMounts.Add(L);
                }
            }
            catch
            {
            }
        }
        public void UpdateGenerated()
        {
            RefKeyIndex refKeyGenerator = new RefKeyIndex();
            refKeyGenerator.InputPage(Page);
            refKeyGenerator.InputRefMotor(this);
            // The backing field is cleared first, so the setter below always sees a change unless
            // the new key is also empty. Listeners are therefore notified even when the key equals
            // the previous one. If MotorPlace matches none of the branches, Generated is left
            // empty with no notification.
            generated = "";

            // Motor and MotorReference both use the "MotorInternalKey" template, Modul and
            // ModulReference both use "MotorModulKey", and External uses "MotorExternalKey".
            if (MotorPlace == LoopPlace.Motor)
            {
                Generated = KeyGenerator.Get("MotorInternalKey", refKeyGenerator);
            }
            else if (MotorPlace == LoopPlace.MotorReference)
            {
                Generated = KeyGenerator.Get("MotorInternalKey", refKeyGenerator);
            }
            else if (MotorPlace == LoopPlace.External)
            {
                Generated = KeyGenerator.Get("MotorExternalKey", refKeyGenerator);
            }
            else if (MotorPlace == LoopPlace.Modul)
            {
                Generated = KeyGenerator.Get("MotorModulKey", refKeyGenerator);
            }
            else if (MotorPlace == LoopPlace.ModulReference)
            {
                Generated = KeyGenerator.Get("MotorModulKey", refKeyGenerator);
            }
        }
    }
}
