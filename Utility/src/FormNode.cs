/*
 * Plain holder of a node's position, text and string parent id.
 */
namespace Utility
{
    public class FormNode
    {
        public int Position;
        public string Text;
        public string ParentId;

        public FormNode()
        {
        }
    }
}
