/*
 * Marks an item that carries a read-write selection flag.
 */
namespace SupportLib.Interfaces
{
    public interface ISelectable
    {
        bool IsSelected { get; set; }
    }
}
