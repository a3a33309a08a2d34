/*
 * Turns DataGridView into a grid whose columns are built from a bound DataView, either from
 * space-separated definition strings assigned to ColArray or from the table schema via
 * StyleFromTable. Both routes end in colSetDef, which picks a combo box, check box, calendar date
 * or text column from the DataColumn type and extended properties, and adds its width to
 * gridWidth. AdjustWidth must be set before ColArray, because setColSet reads it to size the
 * parent or scale the columns. Key handling makes Enter advance, lets PageDown jump to ExitTo, and
 * raises ColKeyDown for keys in the grid and its child controls. Summary methods lay out total
 * boxes under the columns and fill running totals.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;

namespace Altetro
{
    public class myGridView:DataGridView
    {

        /// <summary>
        /// Every double column that colSetDef creates shares this one instance, so changing it
        /// restyles all of them: two decimals, right aligned, empty shown as 0.00.
        /// </summary>
        DataGridViewCellStyle myCellStyle=new DataGridViewCellStyle();
        String[] colArray;
        /// <summary>
        /// Underlying table of the DataView in DataSource; colSetDef reads column types, MaxLength
        /// and extended properties from it.
        /// </summary>
        DataTable dbTable=new DataTable();
        /// <summary>
        /// Sum of declared column widths plus a base of 20, rebuilt on each column build;
        /// adjustOnly compares it with the actual width.
        /// </summary>
        public int gridWidth;
        /// <summary>
        /// 0 keeps the declared sizes, 1 fits the parent to the columns, 2 scales the columns to
        /// the grid, and 3 does both.
        /// </summary>
        int adjustWidth=0;
        /// postavljanjem u Next logiku kada se dodju do kraja grida 
        /// kursor skace na EixtTo upraviljac
        public Control ExitTo=null;
        /// <summary>
        /// In ProcessDataGridViewKey it is raised before the grid's own handling, and a subscriber
        /// that sets SuppressKeyPress stops the grid from handling the key. Key-downs in hosted
        /// child controls raise it too.
        /// </summary>
        public event KeyEventHandler ColKeyDown;
        /// <summary>
        /// Selects the field order in which ColArray entries are parsed; see setColSet.
        /// </summary>
        public bool NewColNotation=false;
        public myGridView()
        {
            this.ReadOnly=true;
            this.BackgroundColor=SystemColors.ControlLight;
            this.RowHeadersWidth=25;
            this.RowHeadersVisible=false;
            this.EditMode=DataGridViewEditMode.EditOnEnter;
            this.AutoGenerateColumns=false;
            this.RowTemplate.Height=24;
            this.Font=new System.Drawing.Font("Lucida Sans Unicode",12F,
                                      FontStyle.Regular,GraphicsUnit.Point,((byte)(238)));
            this.DefaultCellStyle.SelectionBackColor=System.Drawing.Color.LightSkyBlue;
            this.DefaultCellStyle.SelectionForeColor=Color.Black;
            this.ColumnHeadersHeightSizeMode=DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.ColumnHeadersHeight=24;
            this.EnableHeadersVisualStyles=false;
            this.ColumnHeadersDefaultCellStyle.Alignment=
                                          DataGridViewContentAlignment.MiddleCenter;
            this.ColumnHeadersDefaultCellStyle.BackColor=
            Color.Khaki;
            this.ColumnHeadersDefaultCellStyle.Font=
            new Font("Lucida Sans Unicode",12F,FontStyle.Bold,GraphicsUnit.Point,((byte)(238)));
            myCellStyle=new DataGridViewCellStyle();
            myCellStyle.Format="N2";
            myCellStyle.NullValue="0.00";
            myCellStyle.Alignment=DataGridViewContentAlignment.MiddleRight;
            dbTable=new DataTable();
        }
       /// <summary>
       /// Enter moves down here, whereas ProcessDataGridViewKey moves it right. PageDown with
       /// ExitTo set hands focus to ExitTo and deselects the current cell.
       /// </summary>
       [UIPermission(SecurityAction.LinkDemand,
       Window=UIPermissionWindow.AllWindows)]
       protected override bool ProcessDialogKey(Keys keyData)
       {
           Keys key = (keyData & Keys.KeyCode);
           if(key==Keys.Return)
               return ProcessDownKey(keyData);
           if(key==Keys.Next && ExitTo!=null)
           {
               ExitTo.Focus();
               this.CurrentCell.Selected=false;
               return true;
           }
           return base.ProcessDialogKey(keyData);
       }
       /// <summary>
       /// ColKeyDown subscribers see the key first. F2 is consumed without reaching the base
       /// handling, and Enter moves to the cell on the right. PageDown with ExitTo set moves focus
       /// out, deselecting the current cell both before and after the focus change.
       /// </summary>
       [SecurityPermission(SecurityAction.LinkDemand,
       Flags=SecurityPermissionFlag.UnmanagedCode)]
       protected override bool ProcessDataGridViewKey(KeyEventArgs e)
       {
            #region handle proccesing
            bool handled=false;
            if(ColKeyDown!=null)
           {
                ColKeyDown(this,e);
               handled=e.SuppressKeyPress;
           }
            if(handled==true)
                return true;
            #endregion
            Keys key = (e.KeyData & Keys.KeyCode);
            if(key==Keys.F2)
                return true;
            if(key==Keys.Return)
                return ProcessRightKey(e.KeyData);
            if(key==Keys.Next && ExitTo!=null)
            {
                if(this.CurrentCell!=null)
                    this.CurrentCell.Selected=false;
                ExitTo.Focus();
                if(this.CurrentCell!=null)
                    this.CurrentCell.Selected=false;
                return true;
            }
            return base.ProcessDataGridViewKey(e);
       }
       /// <summary>
       /// define structure of column
       /// typicall strucure:
       /// columnName,Alignment(left center right),tableColumn,width
       /// </summary>
        public string[] ColArray
        {
            get{return colArray;}
            // Entries are split on single spaces, so header text cannot contain spaces; an example
            // is "Amount 2 amount 100". With NewColNotation the order is table column, alignment,
            // width, header. While DataSource is null the value is discarded, not stored, so bind
            // the DataView first.
            set
            {
                if(DataSource==null)
                    return;
                colArray=value;
                setColSet();
            }
        }
        /// <summary>
        /// Moves between cells by sending keystrokes to the active window. A positive count tabs
        /// forward that many times, a negative count sends Shift+Tab, and zero sends nothing.
        /// </summary>
        public void SkipCol(int col)
        {
            if(col>0)
                for(int i=0;i<col;i++)
                    SendKeys.Send("{TAB}");
            else
            {
                col=Math.Abs(col);
                for(int i=0;i<col;i++)
                    SendKeys.Send("+({TAB})");
            }
        }
        private int setColSet()
        {
            this.SuspendLayout();
            // DataSource must be a DataView; the cast throws for anything else.
            DataView dv=(DataView)this.DataSource;
            dbTable=dv.Table;
            this.Columns.Clear();
            gridWidth=20;
            foreach(string cName in colArray)
            {
                // Trace for "Amount 2 amount 100": header Amount, alignment 2 (right), table
                // column amount, width 100, so gridWidth grows by 100. Fields after the fourth are
                // ignored here and matter only to the summary methods.
                string[] headerWidth=cName.Split(" ".ToCharArray());
                string columnName=headerWidth[0];
                int alignment=Convert.ToInt16(headerWidth[1]);
                string dbColumnName=headerWidth[2].TrimStart();
                int width;
                // Every field is reassigned for the other order, so "amount 2 100 Amount" yields
                // the same column as the default example.
                if(this.NewColNotation==true)
                {
                    // modificiraj za nov zapis tabele 
                    dbColumnName=headerWidth[0].TrimStart();
                    alignment=Convert.ToInt16(headerWidth[1]);
                    width=Convert.ToInt16(headerWidth[2]);
                    columnName=headerWidth[3];
                }
                else
                    width=Convert.ToInt16(headerWidth[3]);
                this.colSetDef(columnName,alignment,dbColumnName,width);
            }
            // In mode 3, fill runs before adjust so that adjustOnly scales the columns to the grid
            // width fillOnly has just set.
            if(adjustWidth==1)// fill only
                fillOnly();
            if(adjustWidth==2)// adjust only
                adjustOnly();
            if(adjustWidth==3)// adjst & fill
            {
                fillOnly();
                adjustOnly();
            }
            this.ResumeLayout();
            return gridWidth;
        }
        private void colSetDef(string columName,int alignment,string dbColumnName,int width)
        {
            gridWidth+=width;
            // The checks below are ordered. A short with a "values" extended property becomes a
            // combo box, then a bool becomes a check box, then a DateTime without size "date"
            // becomes a DateColumn. Everything else becomes a text column.
            Type tp=dbTable.Columns[dbColumnName].DataType;
            int maxSize=dbTable.Columns[dbColumnName].MaxLength;
            if(tp==typeof(short) && dbTable.Columns[dbColumnName].ExtendedProperties["values"]!=null)
            {
                DataGridViewComboBoxColumn comboBox=new DataGridViewComboBoxColumn();
                comboBox.DataPropertyName=dbColumnName;
                comboBox.HeaderText=columName;
                comboBox.Width=width;
                comboBox.DropDownWidth=width;
                comboBox.MaxDropDownItems=5;
                comboBox.DisplayStyle=DataGridViewComboBoxDisplayStyle.Nothing;
                comboBox.FlatStyle=FlatStyle.Flat;
                // Each entry's array index becomes its ID, so the stored short is the index of its
                // text: with values {"No","Yes"}, 0 shows No and 1 shows Yes.
                DataTable values=new Items();
                string[] val=(string[])dbTable.Columns[dbColumnName].ExtendedProperties["values"];
                for(int i=0;i<val.Length;i++)
                {
                    DataRow r=values.NewRow();
                    r["ID"]=i;
                    r["Text"]=val[i];
                    values.Rows.Add(r);
                }
                comboBox.DataSource=values;
                comboBox.ValueMember="ID";
                comboBox.DisplayMember="Text";
                this.Columns.Add(comboBox);
                return;
            }
            if(tp==typeof(bool))
            {
                DataGridViewCheckBoxColumn cbCol=new DataGridViewCheckBoxColumn();
                cbCol.Name=dbColumnName;cbCol.HeaderText=columName;
                cbCol.DataPropertyName=dbColumnName;cbCol.Width=width;
                this.Columns.Add(cbCol);
                return;
            }
            // A DateTime column whose size property is "date" skips the calendar editor and falls
            // through to a text column formatted with "d" below.
            if(tp==typeof(DateTime) && (string)dbTable.Columns[dbColumnName].ExtendedProperties["size"]!="date")
            {
                DataGridViewColumn dtCol=new Altetro.DateColumn();
                dtCol.Name=dbColumnName;dtCol.HeaderText=columName;
                dtCol.DataPropertyName=dbColumnName;dtCol.Width=width;
                this.Columns.Add(dtCol);
                return;
            }
            DataGridViewTextBoxColumn tbCol=new DataGridViewTextBoxColumn();
            // DataColumn.MaxLength is -1 when unlimited, so only a positive length limits input.
            if(maxSize>0)
                tbCol.MaxInputLength=maxSize;
            // Alignment codes: 0 or below is left, 1 is center, and any other positive value is
            // right.
            if(alignment>0)
            {
                if(alignment==1)
                    tbCol.DefaultCellStyle.Alignment=DataGridViewContentAlignment.MiddleCenter;
                else
                    tbCol.DefaultCellStyle.Alignment=DataGridViewContentAlignment.MiddleRight;
            }
            else
                tbCol.DefaultCellStyle.Alignment=DataGridViewContentAlignment.MiddleLeft;
            tbCol.Name=dbColumnName;tbCol.HeaderText=columName;
            tbCol.DataPropertyName=dbColumnName;tbCol.Width=width;
            if(tp==typeof(DateTime))
            {
                tbCol.DefaultCellStyle.Format="d";
                tbCol.MaxInputLength=19;
            }
            if(tp==typeof(double))
            {
                // The shared style itself is assigned, so the alignment set above for this column
                // is replaced by its right alignment.
                tbCol.DefaultCellStyle=myCellStyle;
                tbCol.MaxInputLength=15;
            }
            this.Columns.Add(tbCol);
        }
        /// <summary>
        /// Builds one column per table column, in table order, without needing ColArray. Widths are
        /// estimated from the caption, MaxLength and type, then passed to colSetDef like parsed
        /// entries. Unlike setColSet, it does not apply AdjustWidth.
        /// </summary>
        public void StyleFromTable()
        {
            DataView dv=(DataView)this.DataSource;
            dbTable=dv.Table;
            this.Columns.Clear();
            gridWidth=20;
            for(int i=0;i<dbTable.Columns.Count;i++)
            {
                string columnName=dbTable.Columns[i].Caption;
                string dbColumnName=dbTable.Columns[i].ColumnName;
                if(columnName=="{DBNull}")
                    columnName=dbColumnName;
                Type t=dbTable.Columns[i].DataType;
                int maxSize=dbTable.Columns[i].MaxLength;
                // Pixels per character, with 11 for narrow columns, which includes MaxLength -1.
                // Example: caption "Name" with MaxLength 50 uses 9, starts at 40, stays at 40
                // because 4 x 9 = 36, grows to 50 x 9 = 450 and is capped at 300.
                int widthRatio=9;
                if(maxSize<6)
                    widthRatio=11; // para simbola pretvara se u sirinu para simbola
                int alignment=0;
                int gcWidth=40;
                if(columnName.Length*widthRatio>gcWidth)
                    gcWidth=columnName.Length*widthRatio;
                if(gcWidth<maxSize*widthRatio)
                    gcWidth=maxSize*widthRatio;
                if(gcWidth>300)
                    gcWidth=300;
                // if datatime
                if(t==typeof(DateTime))
                {
                    // Type overrides replace the estimate: DateTime is 90 centered, or 140 when
                    // its size property is "date", and double is 100 right aligned.
                    alignment=1;
                    gcWidth=90;
                    if((string)dbTable.Columns[i].ExtendedProperties["size"]=="date")
                        gcWidth=140;
                }
                if(t==typeof(double))
                {
                    alignment=2;
                    gcWidth=100;
                }
                if(t==typeof(short))
                {
                    alignment=1;
                    // For a short with a values list, the width grows to fit the longest text,
                    // again capped at 300; a longest value of 12 characters at ratio 9 gives 108.
                    string[] val=(string[])dbTable.Columns[i].ExtendedProperties["values"];
                    if(val!=null)
                    {
                        int width=0;
                        foreach(string valWidth in val)
                            if(valWidth.Length>width)
                                width=valWidth.Length;
                        if(gcWidth<width*widthRatio)
                            gcWidth=width*widthRatio;
                        if(gcWidth>300)
                            gcWidth=300;
                    }
                }
                if(t==typeof(string) && maxSize<6)
                    alignment=1;
                colSetDef(columnName,alignment,dbColumnName,gcWidth);
            }
              
        }
        /// <summary>
        /// Requires a parent control. Clamps the width to the primary screen width minus 16 and
        /// centers the parent horizontally; gridWidth 1500 on a 1280-wide screen gives a 1264 grid,
        /// a 1280 parent and Left 0.
        /// </summary>
        private void fillOnly()
        {
            int ControlWidth=gridWidth;
            int Swidth=Screen.PrimaryScreen.Bounds.Width;
            if(ControlWidth>(Swidth - 16))
                ControlWidth=Swidth - 16;
            this.Parent.Width=ControlWidth + 16;
            this.Width=ControlWidth;
            this.Parent.Left=(Swidth - this.Parent.Width)/ 2;
        }
        private void adjustOnly()
        {
            // The 20 removed on both sides is the base gridWidth starts from, so the ratio
            // compares usable width with declared column widths. Width 620 and gridWidth 420 give
            // 600/400 = 1.5, turning a 100 column into 150.
            double sizeRatio=(this.Width-20)/(double)(gridWidth-20);
            foreach(DataGridViewColumn col in this.Columns)
            {
                col.Width=Convert.ToInt16(col.Width*sizeRatio);
            }
        }
        public int AdjustWidth
        {
            set{this.adjustWidth=value;}
            get{return adjustWidth;}
        }

        /// <summary>
        /// Hooks every control the grid hosts, such as editing controls, and all their descendants,
        /// so key-downs inside them are raised as ColKeyDown.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            addKeyHandler(e.Control);
            base.OnControlAdded(e);
        }
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            removeKeyHandler(e.Control);
            base.OnControlRemoved(e);
        }
        private void addKeyHandler(Control ctl)
        {
            ctl.KeyDown += new KeyEventHandler(handler_KeyDown);
            // Watching ControlAdded and ControlRemoved keeps controls nested later inside a child
            // hooked or unhooked as well.
            ctl.ControlAdded += new ControlEventHandler(handler_ControlAdded);
            ctl.ControlRemoved += new ControlEventHandler(handler_ControlRemoved);
            foreach (Control child in ctl.Controls)
                addKeyHandler(child);
        }
        private void removeKeyHandler(Control ctl)
        {
            ctl.KeyDown -= new KeyEventHandler(handler_KeyDown);
            ctl.ControlAdded -= new ControlEventHandler(handler_ControlAdded);
            ctl.ControlRemoved -= new ControlEventHandler(handler_ControlRemoved);
            foreach (Control child in ctl.Controls)
                removeKeyHandler(child);
        }
        private void handler_ControlAdded(object sender, ControlEventArgs e)
        {
            addKeyHandler(e.Control);
        }
        private void handler_ControlRemoved(object sender, ControlEventArgs e)
        {
            removeKeyHandler(e.Control);
        }
        private void handler_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.ColKeyDown != null)
            {
                ColKeyDown(this, e);
            }
        }
        /// <summary>
        /// Requires ColArray and columns built from it in the same order, since Columns[i] is
        /// paired with colArray[i]. Each entry with more than four fields gets a NumEdit placed at
        /// the column's x offset and width. The box is named and bound to "_sum" plus the entry's
        /// third field, so DataSource needs that column. The first such box gets an 80-wide label
        /// to its left. Returns the summed widths of all columns.
        /// </summary>
        public int SumEditBox(Panel Sumary)
        {
            int width = 0;
            bool addLabel = true;
            for (int i = 0; i < colArray.Length; i++)
            {
                int colWidth = Columns[i].Width;
                string[] headerWidth = colArray[i].Split(" ".ToCharArray());
                if (headerWidth.Length > 4)
                {
                    string boxName = "_sum" + headerWidth[2].TrimStart();
                    if (addLabel)
                    {
                        addLabel = false;
                        Label lbl = new Label();
                        lbl.Location = new Point(width - 80, 1);
                        lbl.Name = "lblSum";
                        lbl.Size = new Size(80, 22);
                        lbl.TabIndex = 0;
                        lbl.Text = "UKUPNO:";
                        lbl.TextAlign = ContentAlignment.MiddleRight;
                        Sumary.Controls.Add(lbl);
                    }
                    NumEdit sumBox = new NumEdit();
                    sumBox.Location = new Point(width, 1);
                    sumBox.Name = boxName;
                    sumBox.Size = new Size(colWidth, 22);
                    sumBox.TabIndex = 0;
                    sumBox.Text = "0.00";
                    sumBox.TextAlign = HorizontalAlignment.Right;
                    sumBox.Value = 0.00;
                    sumBox.TabStop = false;
                    Sumary.Controls.Add(sumBox);
                    Binding b1 = new Binding("Value", this.DataSource, boxName);
                    // polje za vrijednost suma u ovom slucaju dataview
                    sumBox.DataBindings.Add(b1);
                }
                width += colWidth;
            }
            return width;
        }
        /// <summary>
        /// Writes running totals into each "_sum" column in view order: row i gets row i-1's total
        /// plus its own value. Values 10, 5 and 2.5 give 10, 15 and 17.5, so the view's sort order
        /// decides the totals.
        /// </summary>
        public void SumaryFieldFill(DataView View)
        {
            for (int i = 0; i < View.Count; i++)
                for (int j = 0; j < colArray.Length; j++)
                {
                    string[] headerWidth = colArray[j].Split(" ".ToCharArray());
                    if (headerWidth.Length > 4)
                    {
                        string valueName = headerWidth[2].TrimStart();
                        string boxName = "_sum" + valueName;
                        double last = 0.00;
                        if (i > 0)
                            last = Convert.ToDouble(View[i - 1][boxName]);
                        View[i][boxName] = last + Convert.ToDouble(View[i][valueName]);
                    }
                }
        }
        /// <summary>
        /// Realigns existing summary controls to the current column widths. A control matches an
        /// entry when its upper-cased Name equals the entry's third field exactly. The panel
        /// control at index 1 is moved 80 to the left of the first match. Returns the total column
        /// width.
        /// </summary>
        public int ArageSumary(Panel Sumary)
        {
            int width = 0;
            bool showlbl = true;
            for (int i = 0; i < colArray.Length; i++)
            {
                int colWidth = Columns[i].Width;
                string[] headerWidth = colArray[i].Split(" ".ToCharArray());
                foreach (Control ctl in Sumary.Controls)
                {
                    if (ctl.Name.ToUpper() == headerWidth[2].TrimStart())
                    {
                        ctl.Left = width;
                        ctl.Width = colWidth;
                        if (showlbl == true)
                        {
                            showlbl = false;
                            Sumary.Controls[1].Left = width - 80;
                        }
                    }
                }
                width += colWidth;
            }
            return width;
        }
    }
}
