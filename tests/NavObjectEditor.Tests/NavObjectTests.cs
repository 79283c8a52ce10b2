/*
 * Exercises parsing of exported object text, the designer-client connector, merging text into an
 * object collection, documentation extraction, column filters and the connection settings. The
 * shared ObjectText constant holds a non-object header line followed by a table with properties,
 * fields and a procedure, then a codeunit with a bracketed time, so parsing tests cover both
 * shapes. The connector tests start a client with ObjectDesigner.Start and give its handle to a
 * NavConnector before touching Connection, ReadObjects, Compile or ActivateClient. Apart from that
 * constant, each test builds its own data.
 */
using System;
using System.IO;
using System.Reflection;
using System.Linq;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using NavisionClient;
using selsanex.NavObjectEditor.Class;
using selsanex.COMNavConnector.NavisionClasses;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;
using Xunit;

namespace NavObjectEditor.Tests
{
    public class NavObjectTests
    {
        /// <summary>
        /// The codeunit carries no Modified line, which the parse test expects to read as false,
        /// while the table sets it to Yes.
        /// </summary>
        internal const string ObjectText =
@"Exported from the object designer
OBJECT Table 18 Customer
{
  OBJECT-PROPERTIES
  {
    Date=24.03.09;
    Time=12:00:00;
    Modified=Yes;
    Version List=NAVW16.00.01,ABC1;
  }
  FIELDS
  {
    { 1   ;   ;No.                 ;Code20        }
    { 2   ;   ;Name                ;Text50         }
  }
  CODE
  {
    PROCEDURE CheckBlocked@1(Source : Integer);
    BEGIN
    END;

    BEGIN
    END.
  }
}

OBJECT Codeunit 80 Sales-Post
{
  OBJECT-PROPERTIES
  {
    Date=01.02.10;
    Time=[ 8:15:30];
    Version List=NAVW16.00;
  }
  CODE
  {
    BEGIN
    END.
  }
}
";

        /// <summary>
        /// Parses the constant through a real file reader and checks header, properties, fields,
        /// procedures and per-object text of both objects.
        /// </summary>
        [Fact]
        public void ObjectTextFileGivesEachObjectWithItsProperties()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, ObjectText);
            // ToArray runs inside the using, so the whole sequence is read while the reader is
            // still open, whether or not ReadObjects yields lazily.
            NavObject[] navObjects;
            using (var reader = File.OpenText(path))
                navObjects = NavObject.ReadObjects(reader).ToArray();
            File.Delete(path);

            // Only two objects are expected, so the leading export line before the first header
            // must yield nothing.
            Assert.Equal(2, navObjects.Length);
            var table = navObjects[0];
            Assert.Equal(NavObjectType.Table, table.Type);
            Assert.Equal(18, table.ObjectNo);
            Assert.Equal("Customer", table.ObjectName);
            Assert.Equal("24.03.09", table.Date);
            Assert.Equal("12:00:00", table.Time);
            Assert.True(table.Modified);
            Assert.Equal("NAVW16.00.01,ABC1", table.VersionList);
            // Field names come from the third column of each FIELDS line with the column padding
            // trimmed.
            Assert.Equal(new[] { "No.", "Name" }, table.Fields.Select(f => f.Name));
            // The procedure name is expected without its @1 suffix and parameter list.
            Assert.Equal("CheckBlocked", table.Functions.Single().Name);
            // Each object's text starts at its own OBJECT header, so the export line above it is
            // not part of it.
            Assert.StartsWith("OBJECT Table 18 Customer", table.ObjectText);

            var codeunit = navObjects[1];
            Assert.Equal(NavObjectType.Codeunit, codeunit.Type);
            Assert.Equal("Sales-Post", codeunit.ObjectName);
            Assert.False(codeunit.Modified);
            // LastDate combines the two-digit-year Date with the Time, whose brackets and leading
            // space must be dropped before parsing.
            Assert.Equal(new System.DateTime(2010, 2, 1, 8, 15, 30), codeunit.LastDate);
        }

        /// <summary>
        /// Only lines beginning with OBJECT and a known type word yield a type; everything else
        /// yields All, which acts as the no-type result.
        /// </summary>
        [Fact]
        public void OnlyObjectHeadersNameAType()
        {
            // The header spells XMLport, while the enum member is Xmlport, so the type word is
            // matched without regard to case.
            Assert.Equal(NavObjectType.Xmlport, NavObject.GetObjectType("OBJECT XMLport 50000 Export Items"));
            // An indented OBJECT-PROPERTIES line starts with the same word but is not a header.
            Assert.Equal(NavObjectType.All, NavObject.GetObjectType("  OBJECT-PROPERTIES"));
            Assert.Equal(NavObjectType.All, NavObject.GetObjectType("OBJECT Unknown 5 Thing"));
            Assert.Equal(NavObjectType.All, NavObject.GetObjectType("Exported from the object designer"));
        }

        /// <summary>
        /// Checks that the connector reads database and company from the client whose handle it was
        /// given and that it exports only objects of one type.
        /// </summary>
        [Fact]
        public void ConnectorReadsTheStartedClientAndItsObjects()
        {
            var client = ObjectDesigner.Start("SRV", "Cronus", "CRONUS International", ObjectText);
            var connector = new NavConnector();

            // Setting the handle binds the connector to that client; the Connection info read
            // below depends on it.
            connector.NavisionClientHandle = client.Handle;

            Assert.Equal("Cronus", connector.Connection.NavisionClientInfo.DatabaseName);
            Assert.Equal("CRONUS International", connector.Connection.NavisionClientInfo.CompanyName);
            Assert.Contains(NavConnector.GetNavisionClients(), c => c.Handle == client.Handle);
            // ReadObjects for one type returns export text that NavObject.ReadObjects can parse
            // again, here holding only codeunit 80.
            var codeunits = NavObject.ReadObjects(new StringReader(connector.ReadObjects(NavObjectType.Codeunit))).ToList();
            Assert.Equal(80, codeunits.Single().ObjectNo);
        }

        /// <summary>
        /// Compile is expected to return just those objects the client does not hold: the table is
        /// in ObjectText, report 111 is not.
        /// </summary>
        [Fact]
        public void ConnectorCompilesTheObjectsItsClientHoldsAndActivatesIt()
        {
            var client = ObjectDesigner.Start("SRV", "Cronus", "Main", ObjectText);
            var connector = new NavConnector { NavisionClientHandle = client.Handle };
            var table = NavObject.ReadObjects(new StringReader(ObjectText)).First();
            var missing = new NavObject { Type = NavObjectType.Report, ObjectNo = 111 };

            Assert.Equal(new[] { missing }, connector.Compile(new[] { table, missing }));
            // ActivateClient must bring the bound client window to the front.
            connector.ActivateClient();
            Assert.True(client.IsInFront);
        }

        /// <summary>
        /// SetObjectText replaces an existing object with the same type and number in place and
        /// appends objects not yet in the collection.
        /// </summary>
        [Fact]
        public void ObjectTextReplacesObjectsOfTheSameTypeAndNumberAndAddsTheOthers()
        {
            // Table 18 sits first under a different name so the replacement can be seen; page 21
            // is absent from the text and must survive untouched.
            var collection = new NavObjectCollection { new NavObject { Type = NavObjectType.Table, ObjectNo = 18, ObjectName = "Old" }, new NavObject { Type = NavObjectType.Page, ObjectNo = 21 } };

            // The result is true when the text held at least one object and false when it held
            // none.
            Assert.True(collection.SetObjectText(ObjectText, true));
            Assert.False(collection.SetObjectText("no object here", true));

            // Id reads as type then number; the replaced table keeps index 0 and the codeunit is
            // appended after the page.
            Assert.Equal(new[] { "Table 18", "Page 21", "Codeunit 80" }, collection.Select(o => o.Id));
            Assert.Equal("Customer", collection[0].ObjectName);
            // The appended codeunit counts as Modified here, although its text has no Modified
            // line, so this call sets the flag itself.
            Assert.True(collection[2].Modified);
        }

        /// <summary>
        /// GetDocumentation gathers the lines between each start and end marker pair, under a
        /// header of type, number and name.
        /// </summary>
        [Fact]
        public void DocumentationIsTheMarkedLinesOfEachObjectUnderItsHeader()
        {
            var documented = new NavObject { Type = NavObjectType.Codeunit, ObjectNo = 80, ObjectName = "Sales-Post", ObjectText = "OBJECT Codeunit 80 Sales-Post\n// ABC Start\nFirst\n// ABC End\nNot this\n// ABC Start\nSecond\n// ABC End\n" };
            var undocumented = new NavObject { Type = NavObjectType.Table, ObjectNo = 18, ObjectText = "OBJECT Table 18 Customer\n" };

            // The undocumented object is passed first to show that an object without marked lines
            // adds no header at all.
            var documentation = NavObjectCollection.GetDocumentation(new[] { undocumented, documented }, "// ABC Start", "// ABC End");

            // Both marked blocks are joined under one header and the unmarked line between them is
            // left out; lines end with Environment.NewLine, hence the Replace.
            Assert.Equal("Codeunit 80 Sales-Post\r\nFirst\r\nSecond\r\n".Replace("\r\n", Environment.NewLine), documentation);
            // With no marked lines anywhere the result is an empty string, not null.
            Assert.Equal("", NavObjectCollection.GetDocumentation(new[] { undocumented }, "// ABC Start", "// ABC End"));
        }

        /// <summary>
        /// RecordFilterHelper.Matches evaluates the conditions of a grid record filter against one
        /// value, joined by the filter's logical operator.
        /// </summary>
        [Fact]
        public void ColumnFiltersMatchTextNumbersRangesAndWildcards()
        {
            var filter = new RecordFilter(null) { LogicalOperatorForConditions = LogicalOperator.Or };
            filter.Conditions.Add(new ComparisonCondition(RecordFilter.ComparisonOperators.IsBetween, "10", "20"));
            filter.Conditions.Add(new ComparisonCondition(RecordFilter.ComparisonOperators.Equals, "100"));
            // With Or, 18 passes through the range and 100 through the equality, while 9 matches
            // neither.
            Assert.True(RecordFilterHelper.Matches(filter, 18));
            Assert.True(RecordFilterHelper.Matches(filter, 100));
            Assert.False(RecordFilterHelper.Matches(filter, 9));

            var names = new RecordFilter(null) { LogicalOperatorForConditions = LogicalOperator.And };
            names.Conditions.Add(new ComparisonCondition(RecordFilter.ComparisonOperators.Equals, "cust*"));
            names.Conditions.Add(new ComparisonCondition(RecordFilter.ComparisonOperators.DoesNotEqual, "Customer"));
            // The cust* pattern matches regardless of case, and DoesNotEqual then excludes the
            // exact name under And.
            Assert.True(RecordFilterHelper.Matches(names, "Customer Ledger"));
            Assert.False(RecordFilterHelper.Matches(names, "Customer"));
        }

        [Fact]
        public void ConnectionSettingsShowTheirClient()
        {
            // ConnectionSettings is internal, and Mono cannot read the program's WPF assembly
            // attributes that InternalsVisibleTo would need, so it is made by reflection.
            var type = typeof(NavConnector).Assembly.GetType("NavisionConnection.ConnectionSettings");
            var client = new NavisionClientInformation { ServerName = "SRV", DatabaseName = "Cronus", CompanyName = "Main" };
            // The constructor is non-public, so NonPublic binding is needed to pass it the client
            // information.
            var settings = Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { client }, null);

            Assert.Equal("SRV", type.GetProperty("ServerName").GetValue(settings));
            Assert.Equal("Cronus", type.GetProperty("DatabaseName").GetValue(settings));
            // The company name is exposed under the property Company rather than CompanyName.
            Assert.Equal("Main", type.GetProperty("Company").GetValue(settings));
        }
    }
}
