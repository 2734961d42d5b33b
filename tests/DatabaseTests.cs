/*
 * Exercises the SQLite data layer in two ways. One test looks up a row in the shared WYX database.
 * The others work on throwaway database files: table import, parameterised and reader queries, and
 * storing file contents in a BLOB column and reading them back. TempDb gives each file-based test
 * its own GUID-named database in the temp folder, so those tests do not touch each other's tables.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Interop.Office.Core;
using Xunit;

namespace GearDesign.Tests
{
    public class DatabaseTests
    {
        static Dbsqlite TempDb()
        {
            return new Dbsqlite("Data Source=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db"));
        }

        [Fact]
        public void KeyTableLookupOfTheDrawingsGivesTheRowOfTheNextRange()
        {
            // This takes the first row whose 公称直径 is at least 42; it must be the row at 44, with
            // 基本尺寸 12 and 毂尺寸 3.3.
            DataTable dt = AllData.getDBMethod(dbnames.WYX).DBTable("select * from [Tolerance_平键] where [公称直径] >=42 order by [公称直径] ASC limit 1");
            Assert.Equal(44.0, Convert.ToDouble(dt.Rows[0]["公称直径"]));
            Assert.Equal(12.0, Convert.ToDouble(dt.Rows[0]["基本尺寸"]));
            Assert.Equal(3.3, Convert.ToDouble(dt.Rows[0]["毂尺寸"]));
        }

        [Fact]
        public void CreateTableImportsEveryRowBehindAnAutoincrementKey()
        {
            Dbsqlite db = TempDb();
            DataTable dt = new DataTable();
            dt.Columns.Add("ID20", typeof(long));
            dt.Columns.Add("名称", typeof(string));
            dt.Columns.Add("d.mm", typeof(double));
            dt.Rows.Add(7L, "a", 1.5);
            dt.Rows.Add(8L, "b", 2.5);
            // Both imports report two rows. ID20 reads back as 1 and 2 instead of 7 and 8 because
            // the key is autoincrement, and the column d.mm comes back as d_mm.
            Assert.Equal(2, db.CreateTable(dt, "T"));
            Assert.Equal(2, db.CreateTable(dt, "T"));
            DataTable back = db.DBTable("select [ID20],[名称],[d_mm] from [T] order by [ID20]");
            Assert.Equal(new object[] { 1L, "a", 1.5 }, back.Rows[0].ItemArray);
            Assert.Equal(2L, back.Rows[1][0]);
            Assert.Equal(2.5, db.FirstValue("select [d_mm] from [T] where [名称]=@n", new[] { "@n" }, new object[] { "b" }));
            using (var r = db.DBReader("select [名称] from [T] order by [ID20]"))
                Assert.True(r.Read() && r.GetString(0) == "a");
            // Excute must throw on a missing table rather than report failure by a return value.
            Assert.ThrowsAny<Exception>(() => db.Excute("drop table [none]"));
            // GetAllTableNames runs through Ui.Run, and its result is read as strings.
            Assert.Contains("T", Ui.Run(() => db.GetAllTableNames()).Cast<string>());
        }

        [Fact]
        public void WriteFileWithHeaderReadsBackTheFileBytes()
        {
            Dbsqlite db = TempDb();
            db.Excute("create table [F]([FileBlob] BLOB)");
            db.Excute("insert into [F] values (NULL)");
            string file = Path.GetTempFileName();
            byte[] bytes = { 3, 3, 3, 1, 2, 0, 255 };
            File.WriteAllBytes(file, bytes);
            // With the header flag set, WriteFile returns 1 for the one updated row.
            Assert.Equal(1, db.WriteFile(file, "update [F] set [FileBlob]=@b", "@b", true));
            Assert.Contains("F", Ui.Run(() => db.GetAllTableNames()).Cast<string>());
            // The stored BLOB is 17 bytes, ten more than the 7-byte file. ReadFileToByte and
            // ReadFile must strip those extra bytes and return the original contents.
            Assert.Equal(17, ((byte[])db.FirstValue("select [FileBlob] from [F]")).Length);
            Assert.Equal(bytes, db.ReadFileToByte("select [FileBlob] from [F]"));
            string copy = file + ".copy";
            Assert.True(db.ReadFile("select [FileBlob] from [F]", copy));
            Assert.Equal(bytes, File.ReadAllBytes(copy));
            // A missing source file makes WriteFile return 0.
            Assert.Equal(0, db.WriteFile(file + ".missing", "update [F] set [FileBlob]=@b", "@b", true));
        }
    }
}
