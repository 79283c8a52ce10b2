using System;
using System.IO;
using System.Reflection;
using System.Linq;
using NavisionClient;
using selsanex.COMNavConnector.NavisionClasses;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;
using Xunit;

namespace NavObjectEditor.Tests
{
    public class NavObjectTests
    {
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

        [Fact]
        public void ObjectTextFileGivesEachObjectWithItsProperties()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, ObjectText);
            NavObject[] navObjects;
            using (var reader = File.OpenText(path))
                navObjects = NavObject.ReadObjects(reader).ToArray();
            File.Delete(path);

            Assert.Equal(2, navObjects.Length);
            var table = navObjects[0];
            Assert.Equal(NavObjectType.Table, table.Type);
            Assert.Equal(18, table.ObjectNo);
            Assert.Equal("Customer", table.ObjectName);
            Assert.Equal("24.03.09", table.Date);
            Assert.Equal("12:00:00", table.Time);
            Assert.True(table.Modified);
            Assert.Equal("NAVW16.00.01,ABC1", table.VersionList);
            Assert.Equal(new[] { "No.", "Name" }, table.Fields.Select(f => f.Name));
            Assert.Equal("CheckBlocked", table.Functions.Single().Name);
            Assert.StartsWith("OBJECT Table 18 Customer", table.ObjectText);

            var codeunit = navObjects[1];
            Assert.Equal(NavObjectType.Codeunit, codeunit.Type);
            Assert.Equal("Sales-Post", codeunit.ObjectName);
            Assert.False(codeunit.Modified);
            Assert.Equal(new System.DateTime(2010, 2, 1, 8, 15, 30), codeunit.LastDate);
        }

        [Fact]
        public void OnlyObjectHeadersNameAType()
        {
            Assert.Equal(NavObjectType.Xmlport, NavObject.GetObjectType("OBJECT XMLport 50000 Export Items"));
            Assert.Equal(NavObjectType.All, NavObject.GetObjectType("  OBJECT-PROPERTIES"));
            Assert.Equal(NavObjectType.All, NavObject.GetObjectType("OBJECT Unknown 5 Thing"));
            Assert.Equal(NavObjectType.All, NavObject.GetObjectType("Exported from the object designer"));
        }

        [Fact]
        public void ConnectorReadsTheStartedClientAndItsObjects()
        {
            var client = ObjectDesigner.Start("SRV", "Cronus", "CRONUS International", ObjectText);
            var connector = new NavConnector();

            connector.NavisionClientHandle = client.Handle;

            Assert.Equal("Cronus", connector.Connection.NavisionClientInfo.DatabaseName);
            Assert.Equal("CRONUS International", connector.Connection.NavisionClientInfo.CompanyName);
            Assert.Contains(NavConnector.GetNavisionClients(), c => c.Handle == client.Handle);
            var codeunits = NavObject.ReadObjects(new StringReader(connector.ReadObjects(NavObjectType.Codeunit))).ToList();
            Assert.Equal(80, codeunits.Single().ObjectNo);
        }

        [Fact]
        public void ConnectionSettingsShowTheirClient()
        {
            // ConnectionSettings is internal, and Mono cannot read the program's WPF assembly
            // attributes that InternalsVisibleTo would need, so it is made by reflection.
            var type = typeof(NavConnector).Assembly.GetType("NavisionConnection.ConnectionSettings");
            var client = new NavisionClientInformation { ServerName = "SRV", DatabaseName = "Cronus", CompanyName = "Main" };
            var settings = Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { client }, null);

            Assert.Equal("SRV", type.GetProperty("ServerName").GetValue(settings));
            Assert.Equal("Cronus", type.GetProperty("DatabaseName").GetValue(settings));
            Assert.Equal("Main", type.GetProperty("Company").GetValue(settings));
        }
    }
}
