using System.Text.RegularExpressions;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;

namespace selsanex.NavObjectEditor.Windows
{
    /// <summary>
    /// A search expression: a logical operator with one query, or, when compound, the expression
    /// built so far (Left) joined with a further query and its operator. It lives next to the
    /// search dialog, whose own namespace is looked up before System.Windows.Expression.
    /// </summary>
    public class Expression
    {
        /// <summary>The logical operator, e.g. "And" or "Not".</summary>
        public string Operator { get; private set; }

        public Query Query { get; private set; }

        /// <summary>The second query of a compound expression; null otherwise.</summary>
        public Query SecondQuery { get; private set; }

        /// <summary>True when the expression is negated.</summary>
        public bool Negated { get; private set; }

        /// <summary>True when Left holds the expression this one extends.</summary>
        public bool IsCompound { get; set; }

        public Expression Left { get; set; }

        public Expression(string logicalOperator, Query query)
        {
            Operator = logicalOperator;
            Query = query;
        }

        public Expression(string logicalOperator, Query query, Query secondQuery, bool negated)
            : this(logicalOperator, query)
        {
            SecondQuery = secondQuery;
            Negated = negated;
        }

        /// <summary>
        /// True when the object matches: the query, negated when the operator is "Not"; a compound
        /// expression joins Left and that by its row's operator in SecondQuery ("And" or "Or").
        /// </summary>
        public bool Matches(NavObject navObject)
        {
            var matches = Query.Matches(navObject) != (Operator == "Not");
            if (!IsCompound)
                return matches;
            return SecondQuery.QueryText == "Or" ? Left.Matches(navObject) || matches : Left.Matches(navObject) && matches;
        }

        /// <summary>
        /// Sets on the object the pairs "Property=value" of a replace expression, joined by commas as
        /// the search dialog builds it; a pair "same=value" sets the property of the first query.
        /// </summary>
        public void Replace(NavObject navObject, string replaceExpression)
        {
            var first = this;
            while (first.IsCompound)
                first = first.Left;
            // A piece without "=" (e.g. of a version list) belongs to the value of the pair before it;
            // an empty piece, left before the first comma by a row at "same", sets nothing.
            foreach (var pair in Regex.Split(replaceExpression, ",(?=[^,]*=)"))
                if (pair != "")
                    new Query { QueryText = pair.StartsWith("same=") ? first.Query.PropertyName + pair.Substring(4) : pair }.SetOn(navObject);
        }
    }
}
