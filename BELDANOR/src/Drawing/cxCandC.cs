/*
 * Contracts for drawing parts: one for change-notifying items convertible to a SqlElement, one for
 * elements with an xType, a settable WPF visual and GetVisual.
 */
using System;
using System.ComponentModel;
using BELDANOR.Drawing.Elements;
using BELDANOR.Enums;
using BELDANOR.Sql;

namespace BELDANOR.Drawing
{
    public interface ICombinable : INotifyPropertyChanged
    {
        SqlElement GetSql();
    }
    public interface ICombine
    {
        xType Type { get; set; }
        System.Windows.UIElement Visual { get; set; }
        void GetVisual();
        SqlElement GetSql();
    }
}
