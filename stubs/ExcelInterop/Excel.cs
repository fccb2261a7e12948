// Compile-time stand-in for Microsoft.Office.Interop.Excel: only the types and members that UserServerce's client
// export (Sev_Auto_Client_Info, type=Export) calls. Excel itself is COM automation of an installed Office,
// which can't be had on this machine; nothing here implements these interfaces, so that export can't run here.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }

    public interface Application
    {
        Workbooks Workbooks { get; }
        Sheets Worksheets { get; }
        void Quit();
    }

    public interface Workbooks
    {
        Workbook this[object Index] { get; }
        Workbook Add(object Template);
    }

    public interface Sheets
    {
        object this[object Index] { get; }
    }

    public interface Workbook
    {
        void RefreshAll();
        void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru,
            object TextCodepage, object TextVisualLayout, object Local);
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public interface Worksheet
    {
        string Name { get; set; }
        Range Cells { get; }
        Range Range { get; }
    }

    public interface Range
    {
        Range this[object Cell1, object Cell2] { get; }
        void set_Value(object RangeValueDataType, object value);
    }
}
