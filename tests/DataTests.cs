/*
 * Checks that Data.AddTableColumns turns comma-separated specs into typed DataColumns. It then
 * adds one row to confirm that defaults and an expression column are applied.
 */
using System;
using System.Data;
using Altetro;
using Xunit;

public class DataTests
{
    [Fact]
    public void AddTableColumns_builds_types_captions_defaults_and_expression()
    {
        DataTable t = new DataTable();
        t.Columns.Add("POSTOJI");
        // Parts are NAME, type code, MaxLength, caption, default and expression. Empty parts keep
        // their defaults, so IZNOS gets no default but does get the expression KOLICINA * CIJENA.
        Data.AddTableColumns(t, new string[] { "NAZIV,0,30", "DATUM,1", "KOLICINA,2,0,Količina", "CIJENA,2,0,Cijena,4",
            "VRSTA,3", "BROJ,4", "OZNAKA,5,1", "SLIKA,6", "ROK,7", "PLACENO,8", "IZNOS,2,0,Iznos,, KOLICINA * CIJENA" });

        Assert.Equal(30, t.Columns["NAZIV"].MaxLength);
        // Without a caption, the name with only its first letter in upper case is used.
        Assert.Equal("Naziv", t.Columns["NAZIV"].Caption);
        Assert.Equal("", t.Columns["NAZIV"].DefaultValue);
        Assert.Equal(typeof(DateTime), t.Columns["DATUM"].DataType);
        Assert.Equal("Količina", t.Columns["KOLICINA"].Caption);
        Assert.Equal(typeof(short), t.Columns["VRSTA"].DataType);
        Assert.Equal(typeof(int), t.Columns["BROJ"].DataType);
        Assert.Equal("N", t.Columns["OZNAKA"].DefaultValue);
        Assert.Equal(1, t.Columns["OZNAKA"].MaxLength);
        Assert.Equal(typeof(byte[]), t.Columns["SLIKA"].DataType);
        Assert.Equal("date", t.Columns["ROK"].ExtendedProperties["size"]);
        Assert.Null(t.Columns["DATUM"].ExtendedProperties["size"]);
        Assert.Equal(false, t.Columns["PLACENO"].DefaultValue);

        // Only KOLICINA is set. CIJENA takes its default of 4, and IZNOS evaluates to 3 * 4 = 12.
        DataRow r = t.NewRow();
        r["KOLICINA"] = 3.0;
        t.Rows.Add(r);
        Assert.Equal(4.0, r["CIJENA"]);
        Assert.Equal(12.0, r["IZNOS"]);
    }
}
