/*
 * A DataTable whose name and two columns are set up through Data.AddTableColumns.
 */
using System.Data;

namespace Altetro
{
    public class Items : DataTable
    {
		public Items()
		{
		    TableName = a.c.롚();
			string[] pTablePolja = { a.c.룊(), a.c.뢚()};
			Data.AddTableColumns(this, pTablePolja);
		}
	}
}
