/*
 * Adds columns to a DataTable from descriptor strings. Each string is split into a name, a type
 * flag, a length and optional caption, default and expression fields. The flag chooses the
 * column's type and default value.
 */
using System;
using System.Data;

namespace Altetro
{
    public class Data
    {
		public static void AddTableColumns(DataTable Table, string[] Polje)
		{   
            int n = Table.Columns.Count;
			for(int i = 0; i < Polje.Length; i++)
			{
			   string[] Atributes = Polje[i].Split(a.c.롸().ToCharArray());
			   string Naziv = Atributes[0].Trim();
               Table.Columns.Add(new DataColumn(Naziv));
               // Columns already in the table are kept, so new column i is found at index i + n.
               DataColumn Col = Table.Columns[i + n];
               // Flags 0 and 5 make string columns whose MaxLength comes from the third field. The
               // other listed flags set a fixed type. An unlisted flag leaves the column as a
               // plain string.
               int Flag = Convert.ToUInt16(Atributes[1]);
               switch (Flag)
               {
               case 0:Col.MaxLength   = Convert.ToUInt16(Atributes[2]);
                      Col.DefaultValue = a.c.룒();
			          break;
               case 1:Col.DataType     = typeof(System.DateTime);
			          Col.DefaultValue = DateTime.Now;
			          break;
               case 2:Col.DataType     = typeof(double);
			          Col.DefaultValue = 0;
			          break;
               case 3:Col.DataType     = typeof(Int16);
			          Col.DefaultValue = (Int16) 0;
			          break;
               case 4:Col.DataType     = typeof(Int32);
			          Col.DefaultValue = 0;
			          break;
               case 5:Col.MaxLength   = Convert.ToUInt16(Atributes[2]);
                      Col.DefaultValue = a.c.롩();
			          break;
               case 6:Col.DataType     = typeof(byte[]);
			          break;
               case 7:Col.DataType     = typeof(System.DateTime);
			          Col.DefaultValue = DateTime.Now;
                      Col.ExtendedProperties.Add(a.c.롕(), a.c.뢲());
			          break;
               case 8:Col.DataType     = typeof(System.Boolean);
			          Col.DefaultValue = false;
			          break;
               }
			   // The default caption is the first letter as written plus the rest in lower case,
			   // so NAZIV becomes Naziv. An empty name throws here.
			   string Cpt = Naziv[0]+Naziv.ToLower().Substring(1);
               if (Atributes.Length > 3) Cpt = Atributes[3];
               Col.Caption = Cpt;
               // The fifth field overrides the default value set by the flag, and the sixth field
               // turns the column into a computed expression.
               if (Atributes.Length > 4 && Atributes[4].Trim() != a.c.룒())
                   Col.DefaultValue = Atributes[4].Trim();
               if (Atributes.Length > 5)
                   Col.Expression = Atributes[5].TrimStart();
			}
		}
	}
}
