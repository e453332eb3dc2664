/*
 * Compares the exact text of column, rename and execute scripts against the schema handlers of
 * three servers, with fixtures shared by every test. Each handler is built on a DatabaseAccess
 * whose string names no real server, and only methods that build strings are called. Methods that
 * return several statements are joined by Lines with "|", so the whole script compares as one
 * string and the statement boundaries stay visible.
 */
using System;
using System.Collections.Generic;
using QUAVAREL.Database;
using QUAVAREL.Database.Schema;
using Xunit;

namespace QUAVAREL.Tests
{
    /// <summary>
    /// Script text that the SQL Server, Firebird and Informix handlers build without a query; no
    /// such server can be had here.
    /// </summary>
    public class ScriptTextTests
    {
        static readonly string NL = Environment.NewLine;
        /// <summary>
        /// One NOT NULL int and one nullable varchar, so each handler's spelling of both
        /// nullability cases is checked.
        /// </summary>
        static readonly DBColumn[] Columns =
        {
            new DBColumn { Name = "qty", DataTypeDisplay = "int", IsNullable = false },
            new DBColumn { Name = "note", DataTypeDisplay = "varchar(50)", IsNullable = true },
        };
        /// <summary>
        /// Same type and nullability as qty, with only the name changed.
        /// </summary>
        static readonly DBColumn Renamed = new DBColumn { Name = "quantity", DataTypeDisplay = "int", IsNullable = false };
        /// <summary>
        /// A return value, an input and an output parameter; the expected EXECUTE text leaves out
        /// the return value.
        /// </summary>
        static readonly List<DBParameter> Parameters = new List<DBParameter>
        {
            new DBParameter { Name = "@RETURN_VALUE", DataType = "int", IsReturn = true },
            new DBParameter { Name = "@id", DataType = "int", IsInput = true },
            new DBParameter { Name = "@total", DataType = "money", IsOutput = true },
        };

        /// <summary>
        /// Joins with "|", so a list of two statements reads "a|b".
        /// </summary>
        static string Lines(IEnumerable<string> list)
        {
            return string.Join("|", list);
        }

        [Fact]
        public void SqlServerColumnStatements()
        {
            IDBSchema ms = new DBSchema_MSSQL(new DatabaseAccess("Server=none", ConnectionType.SQL));
            // SQL Server gives each column its own ALTER TABLE ... ADD and spells out NULL or NOT
            // NULL.
            Assert.Equal("ALTER TABLE dbo.Orders ADD qty int NOT NULL;|ALTER TABLE dbo.Orders ADD note varchar(50) NULL;", Lines(ms.sqlColumnAdd("dbo.Orders", Columns)));
            Assert.Equal("ALTER TABLE dbo.Orders ALTER COLUMN qty int NOT NULL;|ALTER TABLE dbo.Orders ALTER COLUMN note varchar(50) NULL;", Lines(ms.sqlColumnModify("dbo.Orders", Columns)));
            // sp_rename takes the qualified old column, the bare new name and 'COLUMN'.
            Assert.Equal("EXEC sp_rename 'dbo.Orders.qty', 'quantity', 'COLUMN';", ms.sqlColumnRename("dbo.Orders", Columns[0], Renamed));
            Assert.Equal("ALTER TABLE dbo.Orders DROP COLUMN qty;", ms.sqlColumnDrop("dbo.Orders", "qty"));
        }

        [Fact]
        public void SqlServerAlterTakesTheDefinitionsOwnCreateOnly()
        {
            // Only the leading CREATE becomes ALTER; the CREATE TABLE inside the body, words such
            // as created_at and the non-ASCII name stay as they are, and a newline is appended at
            // the end.
            string body = "CREATE PROCEDURE dbo.fill AS" + NL + "  CREATE TABLE #t (created_at datetime, café int)" + NL + "created_by int";
            Assert.Equal("ALTER PROCEDURE dbo.fill AS" + NL + "  CREATE TABLE #t (created_at datetime, café int)" + NL + "created_by int" + NL,
                DBUtils.ReplaceCreateWithAlter(body));
        }

        [Fact]
        public void SqlServerRenamesKeepTheSchema()
        {
            IDBSchema ms = new DBSchema_MSSQL(new DatabaseAccess("Server=none", ConnectionType.SQL));
            // The new name may come qualified or bare, and sp_rename's second argument carries
            // only the bare name.
            Assert.Equal("EXEC sp_rename 'dbo.Orders', 'Sales';", Lines(ms.sqlTableRename("dbo.Orders", "dbo.Sales")));
            Assert.Equal("EXEC sp_rename 'dbo.vOrders', 'vSales';", Lines(ms.sqlViewRename("dbo.vOrders", "vSales")));
            Assert.Equal("EXEC sp_rename 'dbo.GetTotal', 'GetSum';", Lines(ms.sqlProcedureRename("dbo.GetTotal", "dbo.GetSum")));
            Assert.Equal("EXEC sp_rename 'dbo.fnTotal', 'fnSum';", Lines(ms.sqlFunctionRename("dbo.fnTotal", "dbo.fnSum")));
            // A quote inside the name is doubled, so the quoted literal stays whole.
            Assert.Equal("EXEC sp_rename 'dbo.O''Brien', 'trSales';", Lines(ms.sqlTriggerRename("dbo.O'Brien", "dbo.trSales")));
        }

        [Fact]
        public void SqlServerExecuteAndSelectNameTheirParameters()
        {
            IDBSchema ms = new DBSchema_MSSQL(new DatabaseAccess("Server=none", ConnectionType.SQL));
            // Each input becomes "@name = <@name,type>", an output parameter adds OUTPUT, and an
            // empty list gives a bare EXECUTE.
            Assert.Equal("EXECUTE dbo.GetTotal @id = <@id,int>, @total = <@total,money> OUTPUT;" + NL, ms.sqlProcedureExecute("dbo", "GetTotal", Parameters));
            Assert.Equal("EXECUTE dbo.Refresh;" + NL, ms.sqlProcedureExecute("dbo", "Refresh", new List<DBParameter>()));
            // Function arguments are listed one per line, each indented with three tabs.
            Assert.Equal("SELECT dbo.fnTotal(" + NL + "\t\t\t<@id,int>," + NL + "\t\t\t<@total,money>" + NL + "\t\t)" + NL, ms.sqlFunctionSelect("dbo", "fnTotal", Parameters));
        }

        [Fact]
        public void FirebirdStatements()
        {
            IDBSchema fb = new DBSchema_FIREBIRD(new DatabaseAccess("DSN=none", ConnectionType.ODBC));
            // Firebird uses one ALTER with comma-separated ADD clauses; the nullable column gets
            // no NULL keyword, and the semicolon stands on its own line.
            Assert.Equal("ALTER TABLE ORDERS ADD qty int NOT NULL," + NL + " ADD note varchar(50) " + NL + ";", Lines(fb.sqlColumnAdd("ORDERS", Columns)));
            Assert.Equal("ALTER TABLE ORDERS ALTER COLUMN qty int NOT NULL;|ALTER TABLE ORDERS ALTER COLUMN note varchar(50);", Lines(fb.sqlColumnModify("ORDERS", Columns)));
            Assert.Equal("ALTER TABLE ORDERS ALTER COLUMN qty TO quantity;", fb.sqlColumnRename("ORDERS", Columns[0], Renamed));
            // A table is renamed by updating two system tables; the quote in the new name is
            // doubled.
            Assert.Equal("UPDATE RDB$RELATIONS SET RDB$RELATION_NAME='SALE''S' where RDB$RELATION_NAME='ORDERS'|" +
                "UPDATE RDB$RELATION_FIELDS SET RDB$RELATION_NAME='SALE''S' where RDB$RELATION_NAME='ORDERS' and RDB$SYSTEM_FLAG=0;", Lines(fb.sqlTableRename("ORDERS", "SALE'S")));
            // A null schema leaves the procedure name unqualified.
            Assert.StartsWith("EXECUTE PROCEDURE GET_TOTAL (", fb.sqlProcedureExecute(null, "GET_TOTAL", Parameters));
        }

        [Fact]
        public void InformixStatements()
        {
            IDBSchema ix = new DBSchema_INFX(new DatabaseAccess("DSN=none", ConnectionType.ODBC));
            // Informix adds all the columns in one parenthesized list.
            Assert.Equal("ALTER TABLE app.orders ADD ( qty int NOT NULL," + NL + "note varchar(50) " + NL + ");", Lines(ix.sqlColumnAdd("app.orders", Columns)));
            Assert.Equal("ALTER TABLE app.orders MODIFY (qty int NOT NULL);|ALTER TABLE app.orders MODIFY (note varchar(50));", Lines(ix.sqlColumnModify("app.orders", Columns)));
            // The column rename carries no semicolon, and the table rename below drops the new
            // name's schema.
            Assert.Equal("RENAME COLUMN app.orders.qty TO quantity", ix.sqlColumnRename("app.orders", Columns[0], Renamed));
            Assert.Equal("ALTER TABLE app.orders DROP (qty);", ix.sqlColumnDrop("app.orders", "qty"));
            Assert.Equal("RENAME TABLE app.orders TO sales", Lines(ix.sqlTableRename("app.orders", "app.sales")));
            Assert.StartsWith("EXECUTE PROCEDURE app.get_total (", ix.sqlProcedureExecute("app", "get_total", Parameters));
        }
    }
}
