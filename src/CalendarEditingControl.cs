/*
 * Supplies the in-cell date editor that the grid hosts for DateCell columns. It builds on
 * DateTimeEdit and implements IDataGridViewEditingControl. The grid sets the owning grid and row
 * index, reads and writes the value as short-date text, and asks which keys the control keeps.
 * Every text change marks the control as changed and flags the current cell dirty.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.Windows;

namespace Altetro
{
    class CalendarEditingControl:DateTimeEdit,IDataGridViewEditingControl
    {
        //storage member
        private DataGridView dataGridView;
        private bool valueChanged=false;
        private int rowIndex;
    
        public CalendarEditingControl()
            :base(){}
    
        #region IDataGridViewEditingControl Members
        /// <summary>
        /// Round-trips the value as short-date text. Non-string values are ignored. Text that
        /// DateTime.Parse rejects sets the value to the current date and time instead of failing.
        /// </summary>
        public object EditingControlFormattedValue
        {
            get{return this.Value.ToShortDateString();}
    
            set
            {
                if(value is String)
                {
                    try
                    {
                        this.Value=DateTime.Parse((String)value);
                    }
                    catch
                    {
                        this.Value=DateTime.Now;
                    }
                }
            }
        }
    
        public bool EditingControlValueChanged
        {
            get{return this.valueChanged;}
            set{this.valueChanged=value;}
        }
    
        public object GetEditingControlFormattedValue(
            DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }
    
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle style)
        {
            this.Font=style.Font;
            this.ForeColor=style.ForeColor;
            this.BackColor=style.BackColor;
        }
        public int EditingControlRowIndex
        {
            get{return rowIndex;}
            set{rowIndex=value;}
        }
    
        /// <summary>
        /// Only the key code is compared, so Shift+Delete also counts as Delete. Delete always
        /// stays with the control; any other key goes to the grid whenever the grid wants it.
        /// </summary>
        public bool EditingControlWantsInputKey(
            Keys key,bool dataGridViewWantsInputKey)
        {
            Keys Key= key & Keys.KeyCode;
            if(Key==Keys.Delete)
                return true;
            else
                return !dataGridViewWantsInputKey;
        }
    
        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // No preparation needs to be done.
        }
    
        public bool RepositionEditingControlOnValueChange
        {
            get{return false;}
        }
    
        public DataGridView EditingControlDataGridView
        {
            get{return dataGridView;}
            set{dataGridView=value;}
        }
        public Cursor EditingPanelCursor
        {
            get{return base.Cursor;}
        }
        #endregion
    
        /// <summary>
        /// Flagging the cell dirty on every text change makes the grid treat the cell as modified,
        /// so the new value is pushed back when the edit ends.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            // Notify the DataGridView that the contents of the cell
            // have changed.
            valueChanged=true;
            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnTextChanged(e);
        }
    }
}
