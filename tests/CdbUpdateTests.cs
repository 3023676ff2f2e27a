using FentaTec;
using Microsoft.Data.Sqlite;
using System;
using System.Globalization;
using System.IO;
using Xunit;

public class CdbUpdateTests : IDisposable
{
    private readonly string oldPath = Cdb.DbPath;

    public CdbUpdateTests()
    {
        Cdb.DbPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
        // Row 1 has a null id_unit, which Run fills and which stays null when Run skips its steps.
        DB.Query_execute("insert into hours (id, id_unit) values (1, null), (2, 5)");
        DB.Query_execute("insert into units (id) values (1)");
        DB.Query_execute("insert into cdbug (id, value) values (201, 'a'), (202, 'b'), (203, 'c'), (204, 'd')");
        DB.Query_execute("insert into users (no, code, email, levels) values ('1', 1, 'admin@mail.example', ''), ('2', 12, 'u@mail.example', '')");
    }

    public void Dispose()
    {
        File.Delete(Cdb.DbPath);
        Cdb.DbPath = oldPath;
    }

    private static string Scalar(string sql)
    {
        using (var con = new SqliteConnection("Data Source=" + Cdb.DbPath + ";Pooling=False"))
        {
            con.Open();
            var cmd = con.CreateCommand();
            cmd.CommandText = sql;
            // A NULL result, such as group_concat over no non-null values, becomes an empty
            // string.
            return Convert.ToString(cmd.ExecuteScalar(), CultureInfo.InvariantCulture);
        }
    }

    [Fact]
    public void RunUpgradesANewDatabaseOnce()
    {
        CdbUpdate.Run();

        Assert.Equal("1|FentaTec", Scalar("select group_concat(id || '|' || name) from tag"));
        Assert.Equal("0", Scalar("select yday_km from cdbug where id = 201"));
        Assert.Equal("yday_km|0", Scalar("select value || '|' || isMasterColumn from cdbug where id = 205"));
        Assert.Equal("2,5", Scalar("select group_concat(id_unit) from hours order by id"));
        Assert.Equal("1", Scalar("select photo1_commit from units"));
        // After Run, isMasterColumn is set on the four seeded rows and on 259, and the rows added
        // above 205 run from 259 to 267 in steps of two.
        Assert.Equal("201,202,203,204,259", Scalar("select group_concat(id) from cdbug where isMasterColumn = 1 order by id"));
        Assert.Equal("259,261,263,265,267", Scalar("select group_concat(id) from cdbug where id > 205 order by id"));
        Assert.StartsWith("SA,insertUsers", Scalar("select levels from users where no = '1'"));
        Assert.Equal("editCost", Scalar("select levels from users where code = 12"));
        Assert.Equal("tag|id,name|1", Scalar("select tablename || '|' || columns || '|' || n from globalupdate"));
        Assert.Contains("create table  tag", Scalar("select group_concat(action) from logs"));

        // A second Run adds no second tag row and no second cdbug row 205.
        CdbUpdate.Run();

        Assert.Equal("1", Scalar("select count(*) from tag"));
        Assert.Equal("1", Scalar("select count(*) from cdbug where id = 205"));
    }

    [Fact]
    public void RunSkipsTheStepsWhenTheStoredVersionIsCurrent()
    {
        // The version is written with InvariantCulture, so the text has a "." decimal point
        // whatever the locale.
        DB.Query_execute("insert into cdbversion (tag, version) values ('" + Cdb.TagID + "', '" +
            Cdb.ClientVersion.ToString(CultureInfo.InvariantCulture) + "')");

        CdbUpdate.Run();

        Assert.Equal("1", Scalar("select count(*) from tag"));
        Assert.Equal("", Scalar("select group_concat(id_unit) from hours where id = 1"));
        Assert.Equal("0", Scalar("select count(*) from cdbug where id >= 205 or isMasterColumn = 1"));
        Assert.Equal("", Scalar("select group_concat(levels, '') from users"));
    }

    [Theory]
    [InlineData("", 0)]
    [InlineData("v1.1", 0)]
    [InlineData("1.5", 1.5)]
    public void ToDoubleReadsTheStoredVersion(string value, double expected)
    {
        // Empty or unparsable text gives 0 instead of throwing.
        Assert.Equal(expected, Stngs.ToDouble(value));
    }
}
