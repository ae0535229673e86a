// Stand-in for Spire.Xls's FileFormat (Spire.Xls is not served here): the save formats the
// callers name. ExcelHelper saves a macro template with "(FileFormat)17", so 17 is Xlsm2013.
namespace Spire.Xls
{
    public enum FileFormat
    {
        Template97to2003 = 1,
        Version2010 = 11,
        Version2013 = 12,
        Version2016 = 13,
        Xlsm2013 = 17,
    }
}
