// Stand-in for the Excel interop assembly. Excel is a host program these machines lack, and no
// registry serves its interop assembly, so this declares only the types and members that
// Form_Main uses, so that its Excel code compiles. Nothing implements them here: under Mono the
// program never reaches an Excel instance and records to CSV instead.
namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        Workbooks Workbooks { get; }
        Workbook ActiveWorkbook { get; }
        Worksheet ActiveSheet { get; }
        Range ActiveCell { get; }
        bool Visible { get; set; }
    }

    public interface Workbooks
    {
        Workbook Add(object Template);
    }

    public interface Workbook
    {
        string Name { get; }
        Sheets Worksheets { get; }
        Sheets Sheets { get; }
        object ActiveSheet { get; }
    }

    public interface Sheets
    {
        int Count { get; }
        object this[object Index] { get; }
        object Add(object Before, object After, object Count, object Type);
    }

    public interface Worksheet
    {
        string Name { get; }
        Range Cells { get; }
        /// <summary>
        /// Range[cell1, cell2] goes through the indexer of Range, which takes either a row and a
        /// column or the two corner cells.
        /// </summary>
        Range Range { get; }
        void Move(object Before, object After);
    }

    public interface Range
    {
        Range this[object RowIndex, object ColumnIndex] { get; }
        object Value { get; set; }
        int Row { get; }
        int Column { get; }
        object Select();
    }
}
