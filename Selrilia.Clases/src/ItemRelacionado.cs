/*
 * Adds a single integer property, IDrelacionado, to everything Item carries.
 */
namespace Selrilia.Clases
{
    public class ItemRelacionado : Item
    {
        public int IDrelacionado { get; set; }
    }
}
