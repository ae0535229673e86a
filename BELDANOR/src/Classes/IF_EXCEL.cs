/*
 * Declares an exporter whose Export method takes an ExcelASP and an export string; its body does
 * no work.
 */
using MahApps.Metro.Controls;
using Microsoft.Win32;
using BELDANOR.Enums;
using Spire.Xls;
using System.Windows;
using System.Windows.Controls;
using Workbook = Spire.Xls.Workbook;
using Worksheet = Spire.Xls.Worksheet;

namespace BELDANOR.Classes
{
    public class IF_EXCEL
    {
        public void Export(ExcelASP _asp, string _export)
        {

        }
    }
}
