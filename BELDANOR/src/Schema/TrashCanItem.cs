namespace BELDANOR.Schema
{
    /// <summary>
    /// One recorded edit of the schema canvas' undo history (see TrashService): the element's ID
    /// and class name, its saved Data in the given Format ("point", "xml", "int" or ""), the step
    /// Number it belongs to and the Function that was done ("move", "delete", "add", "order").
    /// </summary>
    public class TrashCanItem
    {
        public string ID { get; set; }
        public string Data { get; set; }
        public string Object { get; set; }
        public string Format { get; set; }
        public string Number { get; set; }
        public string Function { get; set; }
    }
}
