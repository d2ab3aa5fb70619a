/*
 * Wraps a list of SQL definition strings, such as index or constraint text, behind IDefinition;
 * TableConstraintDefinition only passes its arguments on to CDefinition.
 */
namespace RALTAREL.Table
{
    public class CDefinition : IDefinition 
    {
        private string[] m_definition;

        public CDefinition(params string[] definition)
        {
            // Null or empty input leaves m_definition null, so Definition then returns null.
            if (definition != null && definition.Length > 0)
            {
                this.m_definition = new string[definition.Length];
                this.m_definition = (string[])definition.Clone();
            }
        }
        public string[] Definition 
        {
            get { return m_definition; }
        }
    }

    public class TableConstraintDefinition : CDefinition
    {
        public TableConstraintDefinition(params string[] definition)
            : base(definition)
        {
        }
    }
}
