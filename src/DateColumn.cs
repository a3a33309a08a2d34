/*
 * Defines a grid column whose cells hold DateTime values, show them in short-date format and edit
 * them with CalendarEditingControl. The column centers its cells and sorts automatically. When
 * editing starts, each cell loads its value into the editor, or the current date and time if the
 * cell is empty.
 */
using System;
using System.Windows.Forms;

namespace Altetro
{
    public class DateColumn:DataGridViewColumn
    {
        public DateColumn():base(new DateCell())
        {
            this.DefaultCellStyle.Alignment=DataGridViewContentAlignment.MiddleCenter;
            this.SortMode=DataGridViewColumnSortMode.Automatic;
        }
    
        public override DataGridViewCell CellTemplate
        {
            get{return base.CellTemplate;}
            set
            {
                // A null template is allowed; any other template is checked against DateCell and
                // rejected with InvalidCastException.
                if (value != null &&
                !value.GetType().IsAssignableFrom(typeof(DateCell)))
                {
                    throw new InvalidCastException("Must be a DateCell");
                }
                base.CellTemplate = value;
            }
        }
    }
    public class DateCell:DataGridViewTextBoxCell
    {
        public DateCell():base()
        {this.Style.Format="d";}
    
        public override void InitializeEditingControl(
        int rowIndex, object initialFormattedValue,
        DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex,
            initialFormattedValue, dataGridViewCellStyle);
            // EditType makes the grid create a CalendarEditingControl, so this cast finds that
            // editor.
            CalendarEditingControl ctl =DataGridView.EditingControl as CalendarEditingControl;

            // Empty cells, such as the new-row placeholder, start at DefaultNewRowValue, which is
            // read fresh on each access, so it is the time editing begins.
            if (this.Value==null || this.Value==DBNull.Value) //default value for new row marker
            { //set control specific default value
                ctl.Value=(DateTime)this.DefaultNewRowValue;
            }
            else
            { //set value to PersistedValue in this cell
                ctl.Value=(DateTime)this.Value;
            }
        }
        public override Type EditType
        {
            get{return typeof(CalendarEditingControl);}
        }
    
        public override Type ValueType
        {
            get{return typeof(DateTime); }
        }
    
        public override object DefaultNewRowValue
        {
            get{return DateTime.Now;}
        }
    }
}
