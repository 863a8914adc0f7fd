/*
 * An id and title pair, both set by the constructor and changeable afterwards.
 */
namespace SupportLib.Models
{
    public class Item
    {
        public Item(int id, string title)
        {
            Id = id;
            Title = title;
        }

        public int Id { get; set; }

        public string Title { get; set; }
    }
}
