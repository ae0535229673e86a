namespace BELDANOR.Drawing;

using System;

/// <summary>
/// One recorded edit of the designer's undo history (see TrashService): the element's Uid and
/// class, what was done, the property it touched and the value to restore, of type Format. Items
/// that share Index are undone together.
/// </summary>
internal class TrashItem
{
    public Guid Uid { get; set; }
    public Type Element { get; set; }
    public TashFunction Function { get; set; }
    public string Property { get; set; }
    public Object Value { get; set; }
    public Type Format { get; set; }
    public string Index { get; set; }
}
