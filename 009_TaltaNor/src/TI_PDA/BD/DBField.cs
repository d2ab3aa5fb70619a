/*
 * Holds one named field and its string value as a pair.
 */
namespace TI_PDA.BD
{
    public class DbField
    {
        public string Name = "";
        public string Value = "";

        public DbField(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }
}
