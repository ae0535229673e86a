namespace BELDANOR.Classes
{
    /// <summary>
    /// Hands two values to a dialog and back (passed by ref): the dialog reads them on open and
    /// writes the result into them.
    /// </summary>
    public class Share
    {
        public string Share1 { get; set; }
        public string Share2 { get; set; }
    }

    /// <summary>
    /// Hands an article (tree node data) to Pop_Article and back.
    /// </summary>
    public class ShareArticle
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Mark { get; set; }
        public string Type { get; set; }
        public string Source { get; set; }
        public string Manufacturer { get; set; }
        public string Group { get; set; }
        public string Link { get; set; }
        public string Function { get; set; }
        public string Note { get; set; }
    }
}
