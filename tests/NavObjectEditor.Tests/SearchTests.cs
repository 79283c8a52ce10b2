/*
 * Checks that a chained search expression filters objects by its And, Or and Not operators, and
 * that Replace rewrites an object's properties from a comma-separated list of Property=value
 * pairs.
 */
using System.Linq;
using selsanex.NavObjectEditor.Windows;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;
using Xunit;

namespace NavObjectEditor.Tests
{
    public class SearchTests
    {
        [Fact]
        public void SearchExpressionMatchesWithItsOperatorsAndReplaceSetsThePairs()
        {
            // As the search dialog builds it: (Type=table Or ObjectName=cust) And Not VersionList=abc.
            var expression = new Expression("And", new Query { QueryText = "Type=table" });
            // The third argument's query text joins the new query to the expression held in Left,
            // so each step wraps the one before it.
            expression = new Expression("And", new Query { QueryText = "ObjectName=cust" }, new Query { QueryText = "Or" }, true) { IsCompound = true, Left = expression };
            expression = new Expression("Not", new Query { QueryText = "VersionList=abc" }, new Query { QueryText = "And" }, true) { IsCompound = true, Left = expression };
            var customer = new NavObject { Type = NavObjectType.Table, ObjectNo = 18, ObjectName = "Customer", VersionList = "NAVW16.00.01,ABC1" };
            var item = new NavObject { Type = NavObjectType.Table, ObjectNo = 27, ObjectName = "Item", VersionList = "NAVW16.00" };
            var post = new NavObject { Type = NavObjectType.Codeunit, ObjectNo = 80, ObjectName = "Customer-Post" };
            var sales = new NavObject { Type = NavObjectType.Codeunit, ObjectNo = 81, ObjectName = "Sales-Post" };
            // Customer fails the Not because its version list holds ABC1; Item passes as a table;
            // Customer-Post passes on its name; Sales-Post matches neither.
            Assert.Equal(new[] { false, true, true, false }, new[] { customer, item, post, sales }.Select(expression.Matches));

            // "same" names the first query's property.
            expression.Replace(item, "same=codeunit,ObjectNo=50000,ObjectName=Item New");
            Assert.Equal(NavObjectType.Codeunit, item.Type);
            Assert.Equal(50000, item.ObjectNo);
            Assert.Equal("Item New", item.ObjectName);

            // A version list keeps its commas.
            expression.Replace(item, "VersionList=NAVW17.00,ABC1,ObjectName=Item");
            // ABC1 has no '=', so the expected result keeps it with the version list value.
            Assert.Equal("NAVW17.00,ABC1", item.VersionList);

            // A first row left at "same" leaves an empty piece before the pairs after it.
            expression.Replace(item, ",ObjectName=Item New");
            Assert.Equal("Item New", item.ObjectName);
        }
    }
}
