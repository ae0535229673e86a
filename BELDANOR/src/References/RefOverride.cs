/*
 * Holds up to twenty pairs of OverrideTarget and OverrideValue strings plus three Guids, and shows
 * them as change-notifying properties for a property grid. The constructors and
 * InitializeDefaults, and the object initializers in Clone and Copy, write the private backing
 * properties directly, so they raise no PropertyChanged. Only the public setters raise it. A
 * SqlComponent is turned into an instance, and back, through one fixed column mapping: slot n uses
 * column X(2n) for its target and X(2n+1) for its value. Clone and Copy give a new identity, keep
 * every pair, and clear the two link Guids.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace BELDANOR.References
{
    // One Editor attribute for each OverrideTarget property name, 01 through 20, each paired with
    // CustomOverrideEditor. The list follows the twenty target slots by name, so a slot that is
    // added or removed has no matching entry here until this list is changed too.
    [Editor("OverrideTarget01", typeof(BELDANOR.Propertygrid.CustomOverrideEditor))]
    [Editor("OverrideTarget02", typeof(BELDANOR.Propertygrid.CustomOverrideEditor))]
    [Editor("OverrideTarget03", typeof(BELDANOR.Propertygrid.CustomOverrideEditor))]
    [Editor("OverrideTarget04", typeof(BELDANOR.Propertygrid.CustomOverrideEditor))]
    [Editor("OverrideTarget05", typeof(BELDANOR.Propertygrid.CustomOverrideEditor))]
    [Editor("OverrideTarget06", typeof(BELDANOR.Propertygrid.CustomOverrideEditor))]
    [Editor("OverrideTarget07", typeof(BELDANOR.Propertygrid.CustomOverrideEditor))]
    [Editor("OverrideTarget08", typeof(BELDANOR.Propertygrid.CustomOverrideEditor))]
    [Editor("OverrideTarget09", typeof(BELDANOR.Propertygrid.CustomOverrideEditor))]
    [Editor("OverrideTarget10", typeof(BELDANOR.Propertygrid.CustomOverrideEditor))]
    [Editor("OverrideTarget11", typeof(BELDANOR.Propertygrid.CustomOverrideEditor))]
    [Editor("OverrideTarget12", typeof(BELDANOR.Propertygrid.CustomOverrideEditor))]
    [Editor("OverrideTarget13", typeof(BELDANOR.Propertygrid.CustomOverrideEditor))]
    [Editor("OverrideTarget14", typeof(BELDANOR.Propertygrid.CustomOverrideEditor))]
    [Editor("OverrideTarget15", typeof(BELDANOR.Propertygrid.CustomOverrideEditor))]
    [Editor("OverrideTarget16", typeof(BELDANOR.Propertygrid.CustomOverrideEditor))]
    [Editor("OverrideTarget17", typeof(BELDANOR.Propertygrid.CustomOverrideEditor))]
    [Editor("OverrideTarget18", typeof(BELDANOR.Propertygrid.CustomOverrideEditor))]
    [Editor("OverrideTarget19", typeof(BELDANOR.Propertygrid.CustomOverrideEditor))]
    [Editor("OverrideTarget20", typeof(BELDANOR.Propertygrid.CustomOverrideEditor))]
    public class RefOverride : INotifyPropertyChanged
    {
        /// <summary>
        /// Builds a default instance through InitializeDefaults. It has a new random OverrideUid,
        /// Guid.Empty links, and empty strings in all forty slots. Clone and Copy start from this
        /// constructor and then overwrite every field in their object initializers.
        /// </summary>
        public RefOverride()
        {
            // The defaults are written to the private backing properties, so no PropertyChanged
            // fires while the object is being built.
            InitializeDefaults();
        }
        /// <summary>
        /// Builds an instance from a stored SqlComponent. Uid and Cid are parsed from text, Pid is
        /// copied directly, and the columns X02 through X41 fill the twenty pairs in order. For
        /// example, slot 7 takes its target from X14 and its value from X15, and slot 20 ends at
        /// X40/X41.
        /// </summary>
        public RefOverride(BELDANOR.Sql.SqlComponent sql)
        {
            // InitializeDefaults runs first, but every field it sets is assigned again below. So a
            // null X column leaves a null string in that slot, not the empty-string default.
            InitializeDefaults();

            // new Guid(string) throws ArgumentNullException for null and FormatException for text
            // it cannot parse. A row with a bad Uid therefore fails the whole construction, and no
            // instance is returned.
            overrideUid = new Guid(sql.Uid);
            // Pid is assigned without parsing. In the object initializer in GetSql it is set to
            // Guid.Empty, so it already has the Guid type and cannot fail here.
            overridePid = sql.Pid;
            // Cid is parsed the same way as Uid and has the same exceptions. It becomes the
            // ComponentUid link.
            componentUid = new Guid(sql.Cid);
            // The pairs begin at column X02. X00 and X01 are not read by this mapping.
            overrideTarget01 = sql.X02;
            overrideValue01 = sql.X03;
            overrideTarget02 = sql.X04;
            overrideValue02 = sql.X05;
            overrideTarget03 = sql.X06;
            overrideValue03 = sql.X07;
            overrideTarget04 = sql.X08;
            overrideValue04 = sql.X09;
            overrideTarget05 = sql.X10;
            overrideValue05 = sql.X11;
            overrideTarget06 = sql.X12;
            overrideValue06 = sql.X13;
            overrideTarget07 = sql.X14;
            overrideValue07 = sql.X15;
            overrideTarget08 = sql.X16;
            overrideValue08 = sql.X17;
            overrideTarget09 = sql.X18;
            overrideValue09 = sql.X19;
            // Slot 10 reads X20 and X21. The target column number is always twice the slot number,
            // and the value column is one more.
            overrideTarget10 = sql.X20;
            overrideValue10 = sql.X21;
            overrideTarget11 = sql.X22;
            overrideValue11 = sql.X23;
            overrideTarget12 = sql.X24;
            overrideValue12 = sql.X25;
            overrideTarget13 = sql.X26;
            overrideValue13 = sql.X27;
            overrideTarget14 = sql.X28;
            overrideValue14 = sql.X29;
            overrideTarget15 = sql.X30;
            overrideValue15 = sql.X31;
            overrideTarget16 = sql.X32;
            overrideValue16 = sql.X33;
            overrideTarget17 = sql.X34;
            overrideValue17 = sql.X35;
            overrideTarget18 = sql.X36;
            overrideValue18 = sql.X37;
            overrideTarget19 = sql.X38;
            overrideValue19 = sql.X39;
            overrideTarget20 = sql.X40;
            // The last pair reads X41. Any column past it does not reach this object.
            overrideValue20 = sql.X41;
        }
        /// <summary>
        /// Resets identity and all forty strings without raising change events. Both constructors
        /// call it before doing anything else.
        /// </summary>
        private void InitializeDefaults()
        {
            // Each call makes a different random Guid, so two default instances never share an
            // OverrideUid unless a caller assigns one.
            overrideUid = Guid.NewGuid();
            // Both link Guids start as Guid.Empty until a caller or the SQL constructor sets them.
            overridePid = Guid.Empty;
            componentUid = Guid.Empty;
            // Empty strings, not null, so that on a default instance a getter can be read and
            // compared without a null check.
            overrideTarget01 = "";
            overrideValue01 = "";
            overrideTarget02 = "";
            overrideValue02 = "";
            overrideTarget03 = "";
            overrideValue03 = "";
            overrideTarget04 = "";
            overrideValue04 = "";
            overrideTarget05 = "";
            overrideValue05 = "";
            overrideTarget06 = "";
            overrideValue06 = "";
            overrideTarget07 = "";
            overrideValue07 = "";
            overrideTarget08 = "";
            overrideValue08 = "";
            overrideTarget09 = "";
            overrideValue09 = "";
            overrideTarget10 = "";
            overrideValue10 = "";
            overrideTarget11 = "";
            overrideValue11 = "";
            overrideTarget12 = "";
            overrideValue12 = "";
            overrideTarget13 = "";
            overrideValue13 = "";
            overrideTarget14 = "";
            overrideValue14 = "";
            overrideTarget15 = "";
            overrideValue15 = "";
            overrideTarget16 = "";
            overrideValue16 = "";
            overrideTarget17 = "";
            overrideValue17 = "";
            overrideTarget18 = "";
            overrideValue18 = "";
            overrideTarget19 = "";
            overrideValue19 = "";
            overrideTarget20 = "";
            overrideValue20 = "";
        }
        /// <summary>
        /// Makes a new SqlComponent on each call, with the same slot-to-column mapping the SQL
        /// constructor reads. Changes to the returned object do not touch this instance's fields.
        /// </summary>
        public BELDANOR.Sql.SqlComponent GetSql()
        {
            // The Guids are written with ToString's default hyphenated format, which new
            // Guid(string) in the SQL constructor parses back. The X columns must stay in step
            // with the constructor, target in X(2n) and value in X(2n+1), or the values read back
            // land in the wrong slots.
            return new BELDANOR.Sql.SqlComponent
            {
                Type = "",
                Pid = Guid.Empty,
                Cid = componentUid.ToString(),
                Uid = overrideUid.ToString(),
                X02 = overrideTarget01,
                X03 = overrideValue01,
                X04 = overrideTarget02,
                X05 = overrideValue02,
                X06 = overrideTarget03,
                X07 = overrideValue03,
                X08 = overrideTarget04,
                X09 = overrideValue04,
                X10 = overrideTarget05,
                X11 = overrideValue05,
                X12 = overrideTarget06,
                X13 = overrideValue06,
                X14 = overrideTarget07,
                X15 = overrideValue07,
                X16 = overrideTarget08,
                X17 = overrideValue08,
                X18 = overrideTarget09,
                X19 = overrideValue09,
                X20 = overrideTarget10,
                X21 = overrideValue10,
                X22 = overrideTarget11,
                X23 = overrideValue11,
                X24 = overrideTarget12,
                X25 = overrideValue12,
                X26 = overrideTarget13,
                X27 = overrideValue13,
                X28 = overrideTarget14,
                X29 = overrideValue14,
                X30 = overrideTarget15,
                X31 = overrideValue15,
                X32 = overrideTarget16,
                X33 = overrideValue16,
                X34 = overrideTarget17,
                X35 = overrideValue17,
                X36 = overrideTarget18,
                X37 = overrideValue18,
                X38 = overrideTarget19,
                X39 = overrideValue19,
                X40 = overrideTarget20,
                X41 = overrideValue20,
            };
        }

        /// <summary>
        /// Returns a new instance with the same forty strings, a fresh OverrideUid, and both links
        /// set to Guid.Empty. Strings are immutable, so later edits to either object do not show in
        /// the other. Component and Temporary are not copied and start as null, and no
        /// PropertyChanged handlers are carried over.
        /// </summary>
        public RefOverride Clone()
        {
            // The parameterless constructor runs before the object initializer. So the Uid it
            // generated is replaced by the one below, and each initializer value wins over the
            // defaults.
            return new RefOverride()
            {
                overrideUid = Guid.NewGuid(),
                overridePid = Guid.Empty,
                componentUid = Guid.Empty,
                overrideTarget01 = overrideTarget01,
                overrideValue01 = overrideValue01,
                overrideTarget02 = overrideTarget02,
                overrideValue02 = overrideValue02,
                overrideTarget03 = overrideTarget03,
                overrideValue03 = overrideValue03,
                overrideTarget04 = overrideTarget04,
                overrideValue04 = overrideValue04,
                overrideTarget05 = overrideTarget05,
                overrideValue05 = overrideValue05,
                overrideTarget06 = overrideTarget06,
                overrideValue06 = overrideValue06,
                overrideTarget07 = overrideTarget07,
                overrideValue07 = overrideValue07,
                overrideTarget08 = overrideTarget08,
                overrideValue08 = overrideValue08,
                overrideTarget09 = overrideTarget09,
                overrideValue09 = overrideValue09,
                overrideTarget10 = overrideTarget10,
                overrideValue10 = overrideValue10,
                overrideTarget11 = overrideTarget11,
                overrideValue11 = overrideValue11,
                overrideTarget12 = overrideTarget12,
                overrideValue12 = overrideValue12,
                overrideTarget13 = overrideTarget13,
                overrideValue13 = overrideValue13,
                overrideTarget14 = overrideTarget14,
                overrideValue14 = overrideValue14,
                overrideTarget15 = overrideTarget15,
                overrideValue15 = overrideValue15,
                overrideTarget16 = overrideTarget16,
                overrideValue16 = overrideValue16,
                overrideTarget17 = overrideTarget17,
                overrideValue17 = overrideValue17,
                overrideTarget18 = overrideTarget18,
                overrideValue18 = overrideValue18,
                overrideTarget19 = overrideTarget19,
                overrideValue19 = overrideValue19,
                overrideTarget20 = overrideTarget20,
                overrideValue20 = overrideValue20,
            };
        }
        /// <summary>
        /// Returns a new instance with a fresh OverrideUid, both link Guids set to Guid.Empty, and
        /// all forty target and value strings taken from this object. Component, Temporary and
        /// event subscribers are not carried over.
        /// </summary>
        public RefOverride Copy()
        {
            // The initializer assigns the private backing properties, so the new object raises no
            // PropertyChanged while it is being filled.
            return new RefOverride()
            {
                overrideUid = Guid.NewGuid(),
                overridePid = Guid.Empty,
                componentUid = Guid.Empty,
                overrideTarget01 = overrideTarget01,
                overrideValue01 = overrideValue01,
                overrideTarget02 = overrideTarget02,
                overrideValue02 = overrideValue02,
                overrideTarget03 = overrideTarget03,
                overrideValue03 = overrideValue03,
                overrideTarget04 = overrideTarget04,
                overrideValue04 = overrideValue04,
                overrideTarget05 = overrideTarget05,
                overrideValue05 = overrideValue05,
                overrideTarget06 = overrideTarget06,
                overrideValue06 = overrideValue06,
                overrideTarget07 = overrideTarget07,
                overrideValue07 = overrideValue07,
                overrideTarget08 = overrideTarget08,
                overrideValue08 = overrideValue08,
                overrideTarget09 = overrideTarget09,
                overrideValue09 = overrideValue09,
                overrideTarget10 = overrideTarget10,
                overrideValue10 = overrideValue10,
                overrideTarget11 = overrideTarget11,
                overrideValue11 = overrideValue11,
                overrideTarget12 = overrideTarget12,
                overrideValue12 = overrideValue12,
                overrideTarget13 = overrideTarget13,
                overrideValue13 = overrideValue13,
                overrideTarget14 = overrideTarget14,
                overrideValue14 = overrideValue14,
                overrideTarget15 = overrideTarget15,
                overrideValue15 = overrideValue15,
                overrideTarget16 = overrideTarget16,
                overrideValue16 = overrideValue16,
                overrideTarget17 = overrideTarget17,
                overrideValue17 = overrideValue17,
                overrideTarget18 = overrideTarget18,
                overrideValue18 = overrideValue18,
                overrideTarget19 = overrideTarget19,
                overrideValue19 = overrideValue19,
                overrideTarget20 = overrideTarget20,
                overrideValue20 = overrideValue20,
            };
        }



        /// <summary>
        /// Hidden from generated fields by Display(AutoGenerateField = false). No constructor,
        /// GetSql, Clone or Copy sets it, so it stays null until code outside the class assigns it.
        /// As a plain auto-property it raises no change notification.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public RefComponent Component { get; set; }
        /// <summary>
        /// Also hidden and not notifying. It is not part of GetSql, the SQL constructor, Clone or
        /// Copy, so its value lives only in this instance.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public string Temporary { get; set; }

        /// <summary>
        /// Private auto-properties act as backing storage for the public properties. Writing to
        /// them directly skips OnOverridePropertyChanged, which is how construction and cloning
        /// stay silent.
        /// </summary>
        private Guid overrideUid { get; set; }
        /// <summary>
        /// Hidden from generated fields. The setter has no equality check, so assigning the current
        /// value still raises PropertyChanged.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Guid OverrideUid
        {
            get { return overrideUid; }
            set
            {
                overrideUid = value;
                // The event name must match the property name exactly. Otherwise listeners bound
                // to OverrideUid never see the change.
                OnOverridePropertyChanged("OverrideUid");
            }
        }
        private Guid overridePid { get; set; }
        /// <summary>
        /// Hidden from generated fields. Filled from SqlComponent.Pid in the SQL constructor and
        /// cleared to Guid.Empty by Clone and Copy.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Guid OverridePid
        {
            get { return overridePid; }
            set
            {
                overridePid = value;
                OnOverridePropertyChanged("OverridePid");
            }
        }
        private Guid componentUid { get; set; }
        /// <summary>
        /// Hidden from generated fields. It is read from and written to the Cid column as text, and
        /// Clone and Copy reset it to Guid.Empty, so a copy is not tied to a component until a
        /// caller sets it.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Guid ComponentUid
        {
            get { return componentUid; }
            set
            {
                componentUid = value;
                OnOverridePropertyChanged("ComponentUid");
            }
        }

        /// <summary>
        /// Slot 1 target, stored in column X02. Each slot is a target string followed by its value
        /// string, and the SQL mapping, Clone and Copy all keep the two in matching order.
        /// </summary>
        private string overrideTarget01 { get; set; }
        /// <summary>
        /// Category places every slot under Basic in a property grid, and Description supplies the
        /// shared help text shown for the selected property.
        /// </summary>
        [Category("Basic"), Description("Values")]
        public string OverrideTarget01
        {
            get { return overrideTarget01; }
            // Accepts any string, including null, and raises PropertyChanged on every assignment,
            // even when the value is unchanged.
            set { overrideTarget01 = value; OnOverridePropertyChanged("OverrideTarget01"); }
        }
        /// <summary>
        /// Slot 1 value, stored in column X03 next to its target.
        /// </summary>
        private string overrideValue01 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideValue01
        {
            get { return overrideValue01; }
            set { overrideValue01 = value; OnOverridePropertyChanged("OverrideValue01"); }
        }
        /// <summary>
        /// Slot 2 target, column X04. From here on each target sits two columns after the previous
        /// one.
        /// </summary>
        private string overrideTarget02 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideTarget02
        {
            get { return overrideTarget02; }
            set { overrideTarget02 = value; OnOverridePropertyChanged("OverrideTarget02"); }
        }
        private string overrideValue02 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideValue02
        {
            get { return overrideValue02; }
            set { overrideValue02 = value; OnOverridePropertyChanged("OverrideValue02"); }
        }
        private string overrideTarget03 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideTarget03
        {
            get { return overrideTarget03; }
            set { overrideTarget03 = value; OnOverridePropertyChanged("OverrideTarget03"); }
        }
        private string overrideValue03 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideValue03
        {
            get { return overrideValue03; }
            set { overrideValue03 = value; OnOverridePropertyChanged("OverrideValue03"); }
        }
        private string overrideTarget04 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideTarget04
        {
            get { return overrideTarget04; }
            set { overrideTarget04 = value; OnOverridePropertyChanged("OverrideTarget04"); }
        }
        private string overrideValue04 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideValue04
        {
            get { return overrideValue04; }
            set { overrideValue04 = value; OnOverridePropertyChanged("OverrideValue04"); }
        }
        private string overrideTarget05 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideTarget05
        {
            get { return overrideTarget05; }
            set { overrideTarget05 = value; OnOverridePropertyChanged("OverrideTarget05"); }
        }
        private string overrideValue05 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideValue05
        {
            get { return overrideValue05; }
            set { overrideValue05 = value; OnOverridePropertyChanged("OverrideValue05"); }
        }
        private string overrideTarget06 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideTarget06
        {
            get { return overrideTarget06; }
            set { overrideTarget06 = value; OnOverridePropertyChanged("OverrideTarget06"); }
        }
        private string overrideValue06 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideValue06
        {
            get { return overrideValue06; }
            set { overrideValue06 = value; OnOverridePropertyChanged("OverrideValue06"); }
        }
        private string overrideTarget07 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideTarget07
        {
            get { return overrideTarget07; }
            set { overrideTarget07 = value; OnOverridePropertyChanged("OverrideTarget07"); }
        }
        private string overrideValue07 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideValue07
        {
            get { return overrideValue07; }
            set { overrideValue07 = value; OnOverridePropertyChanged("OverrideValue07"); }
        }
        private string overrideTarget08 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideTarget08
        {
            get { return overrideTarget08; }
            set { overrideTarget08 = value; OnOverridePropertyChanged("OverrideTarget08"); }
        }
        private string overrideValue08 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideValue08
        {
            get { return overrideValue08; }
            set { overrideValue08 = value; OnOverridePropertyChanged("OverrideValue08"); }
        }
        /// <summary>
        /// Slot 9 target, column X18. Its value follows in X19.
        /// </summary>
        private string overrideTarget09 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideTarget09
        {
            get { return overrideTarget09; }
            set { overrideTarget09 = value; OnOverridePropertyChanged("OverrideTarget09"); }
        }
        private string overrideValue09 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideValue09
        {
            get { return overrideValue09; }
            set { overrideValue09 = value; OnOverridePropertyChanged("OverrideValue09"); }
        }
        /// <summary>
        /// Slot 10 target, column X20, which is twice the slot number.
        /// </summary>
        private string overrideTarget10 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideTarget10
        {
            get { return overrideTarget10; }
            set { overrideTarget10 = value; OnOverridePropertyChanged("OverrideTarget10"); }
        }
        private string overrideValue10 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideValue10
        {
            get { return overrideValue10; }
            set { overrideValue10 = value; OnOverridePropertyChanged("OverrideValue10"); }
        }
        private string overrideTarget11 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideTarget11
        {
            get { return overrideTarget11; }
            set { overrideTarget11 = value; OnOverridePropertyChanged("OverrideTarget11"); }
        }
        private string overrideValue11 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideValue11
        {
            get { return overrideValue11; }
            set { overrideValue11 = value; OnOverridePropertyChanged("OverrideValue11"); }
        }
        private string overrideTarget12 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideTarget12
        {
            get { return overrideTarget12; }
            set { overrideTarget12 = value; OnOverridePropertyChanged("OverrideTarget12"); }
        }
        private string overrideValue12 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideValue12
        {
            get { return overrideValue12; }
            set { overrideValue12 = value; OnOverridePropertyChanged("OverrideValue12"); }
        }
        private string overrideTarget13 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideTarget13
        {
            get { return overrideTarget13; }
            set { overrideTarget13 = value; OnOverridePropertyChanged("OverrideTarget13"); }
        }
        private string overrideValue13 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideValue13
        {
            get { return overrideValue13; }
            set { overrideValue13 = value; OnOverridePropertyChanged("OverrideValue13"); }
        }
        private string overrideTarget14 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideTarget14
        {
            get { return overrideTarget14; }
            set { overrideTarget14 = value; OnOverridePropertyChanged("OverrideTarget14"); }
        }
        private string overrideValue14 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideValue14
        {
            get { return overrideValue14; }
            set { overrideValue14 = value; OnOverridePropertyChanged("OverrideValue14"); }
        }
        private string overrideTarget15 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideTarget15
        {
            get { return overrideTarget15; }
            set { overrideTarget15 = value; OnOverridePropertyChanged("OverrideTarget15"); }
        }
        private string overrideValue15 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideValue15
        {
            get { return overrideValue15; }
            set { overrideValue15 = value; OnOverridePropertyChanged("OverrideValue15"); }
        }
        private string overrideTarget16 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideTarget16
        {
            get { return overrideTarget16; }
            set { overrideTarget16 = value; OnOverridePropertyChanged("OverrideTarget16"); }
        }
        private string overrideValue16 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideValue16
        {
            get { return overrideValue16; }
            set { overrideValue16 = value; OnOverridePropertyChanged("OverrideValue16"); }
        }
        private string overrideTarget17 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideTarget17
        {
            get { return overrideTarget17; }
            set { overrideTarget17 = value; OnOverridePropertyChanged("OverrideTarget17"); }
        }
        private string overrideValue17 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideValue17
        {
            get { return overrideValue17; }
            set { overrideValue17 = value; OnOverridePropertyChanged("OverrideValue17"); }
        }
        private string overrideTarget18 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideTarget18
        {
            get { return overrideTarget18; }
            set { overrideTarget18 = value; OnOverridePropertyChanged("OverrideTarget18"); }
        }
        private string overrideValue18 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideValue18
        {
            get { return overrideValue18; }
            set { overrideValue18 = value; OnOverridePropertyChanged("OverrideValue18"); }
        }
        private string overrideTarget19 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideTarget19
        {
            get { return overrideTarget19; }
            set { overrideTarget19 = value; OnOverridePropertyChanged("OverrideTarget19"); }
        }
        private string overrideValue19 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideValue19
        {
            get { return overrideValue19; }
            set { overrideValue19 = value; OnOverridePropertyChanged("OverrideValue19"); }
        }
        /// <summary>
        /// Slot 20 target, column X40, the last target slot in the mapping and in the Editor
        /// attribute list.
        /// </summary>
        private string overrideTarget20 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideTarget20
        {
            get { return overrideTarget20; }
            set { overrideTarget20 = value; OnOverridePropertyChanged("OverrideTarget20"); }
        }
        /// <summary>
        /// Slot 20 value, column X41, the highest column the mapping reads or writes.
        /// </summary>
        private string overrideValue20 { get; set; }
        [Category("Basic"), Description("Values")]
        public string OverrideValue20
        {
            get { return overrideValue20; }
            set { overrideValue20 = value; OnOverridePropertyChanged("OverrideValue20"); }
        }



        /// <summary>
        /// Nullable, because it is null while there are no subscribers. Handlers see the changes
        /// made through the public setters, not those made by construction or cloning.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Protected, so a derived class can raise the event for its own properties with the same
        /// sender and arguments.
        /// </summary>
        protected void OnOverridePropertyChanged(string name)
        {
            // The null-conditional call reads the delegate once. A handler removed between the
            // check and the call therefore cannot cause a NullReferenceException, and with no
            // subscribers nothing happens. Handlers run synchronously on the setter's thread, in
            // subscription order, with this instance as sender.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }


}
