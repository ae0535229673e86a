/*
 * Lists ten operation kinds, such as delete, add, move, group and update.
 */
using System.Windows;
using System.Windows.Media;
using BELDANOR.Enums;

namespace BELDANOR.Drawing;

public enum TashFunction {
    Delete,
    Add,
    Move,
    Order,
    Property,
    SubProperty,
    MovePoint,
    Group,
    Ungroup,
    Update
}
