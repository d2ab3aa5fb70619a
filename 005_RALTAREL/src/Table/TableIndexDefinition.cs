/*
 * Index definition holder that passes its strings straight to CDefinition.
 */
namespace RALTAREL.Table
{
    public class TableIndexDefinition : CDefinition
    {
        public TableIndexDefinition(params string[] definition) :
            base(definition)
        {

        }

    }
}
