using System;

namespace BELDANOR.Sql
{
    /// <summary>
    /// One product row of the table "products": the columns of SqlComponent (type, pid, uid, cid,
    /// x00 to x80) without the child lists.
    /// </summary>
    public class SqlProduct
    {
        public SqlProduct()
        {
            InitializeDefaults();
        }

        private void InitializeDefaults()
        {
            Type = "";
            Pid = Guid.Empty;
            Uid = "";
            Cid = "";
            X00 = "";
            X01 = "";
            X02 = "";
            X03 = "";
            X04 = "";
            X05 = "";
            X06 = "";
            X07 = "";
            X08 = "";
            X09 = "";
            X10 = "";
            X11 = "";
            X12 = "";
            X13 = "";
            X14 = "";
            X15 = "";
            X16 = "";
            X17 = "";
            X18 = "";
            X19 = "";
            X20 = "";
            X21 = "";
            X22 = "";
            X23 = "";
            X24 = "";
            X25 = "";
            X26 = "";
            X27 = "";
            X28 = "";
            X29 = "";
            X30 = "";
            X31 = "";
            X32 = "";
            X33 = "";
            X34 = "";
            X35 = "";
            X36 = "";
            X37 = "";
            X38 = "";
            X39 = "";
            X40 = "";
            X41 = "";
            X42 = "";
            X43 = "";
            X44 = "";
            X45 = "";
            X46 = "";
            X47 = "";
            X48 = "";
            X49 = "";
            X50 = "";
            X51 = "";
            X52 = "";
            X53 = "";
            X54 = "";
            X55 = "";
            X56 = "";
            X57 = "";
            X58 = "";
            X59 = "";
            X60 = "";
            X61 = "";
            X62 = "";
            X63 = "";
            X64 = "";
            X65 = "";
            X66 = "";
            X67 = "";
            X68 = "";
            X69 = "";
            X70 = "";
            X71 = "";
            X72 = "";
            X73 = "";
            X74 = "";
            X75 = "";
            X76 = "";
            X77 = "";
            X78 = "";
            X79 = "";
            X80 = "";
        }

        public string Type { get; set; }
        public Guid Pid { get; set; }
        public string Uid { get; set; }
        public string Cid { get; set; }
        /// <summary>
        /// The loop the product belongs to: the Guid held in Cid (Guid.Empty when Cid is none).
        /// </summary>
        public Guid LId => Guid.TryParse(Cid, out Guid lid) ? lid : Guid.Empty;
        public string X00 { get; set; }
        public string X01 { get; set; }
        public string X02 { get; set; }
        public string X03 { get; set; }
        public string X04 { get; set; }
        public string X05 { get; set; }
        public string X06 { get; set; }
        public string X07 { get; set; }
        public string X08 { get; set; }
        public string X09 { get; set; }
        public string X10 { get; set; }
        public string X11 { get; set; }
        public string X12 { get; set; }
        public string X13 { get; set; }
        public string X14 { get; set; }
        public string X15 { get; set; }
        public string X16 { get; set; }
        public string X17 { get; set; }
        public string X18 { get; set; }
        public string X19 { get; set; }
        public string X20 { get; set; }
        public string X21 { get; set; }
        public string X22 { get; set; }
        public string X23 { get; set; }
        public string X24 { get; set; }
        public string X25 { get; set; }
        public string X26 { get; set; }
        public string X27 { get; set; }
        public string X28 { get; set; }
        public string X29 { get; set; }
        public string X30 { get; set; }
        public string X31 { get; set; }
        public string X32 { get; set; }
        public string X33 { get; set; }
        public string X34 { get; set; }
        public string X35 { get; set; }
        public string X36 { get; set; }
        public string X37 { get; set; }
        public string X38 { get; set; }
        public string X39 { get; set; }
        public string X40 { get; set; }
        public string X41 { get; set; }
        public string X42 { get; set; }
        public string X43 { get; set; }
        public string X44 { get; set; }
        public string X45 { get; set; }
        public string X46 { get; set; }
        public string X47 { get; set; }
        public string X48 { get; set; }
        public string X49 { get; set; }
        public string X50 { get; set; }
        public string X51 { get; set; }
        public string X52 { get; set; }
        public string X53 { get; set; }
        public string X54 { get; set; }
        public string X55 { get; set; }
        public string X56 { get; set; }
        public string X57 { get; set; }
        public string X58 { get; set; }
        public string X59 { get; set; }
        public string X60 { get; set; }
        public string X61 { get; set; }
        public string X62 { get; set; }
        public string X63 { get; set; }
        public string X64 { get; set; }
        public string X65 { get; set; }
        public string X66 { get; set; }
        public string X67 { get; set; }
        public string X68 { get; set; }
        public string X69 { get; set; }
        public string X70 { get; set; }
        public string X71 { get; set; }
        public string X72 { get; set; }
        public string X73 { get; set; }
        public string X74 { get; set; }
        public string X75 { get; set; }
        public string X76 { get; set; }
        public string X77 { get; set; }
        public string X78 { get; set; }
        public string X79 { get; set; }
        public string X80 { get; set; }
    }
}
