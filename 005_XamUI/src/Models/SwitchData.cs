namespace Xam.UI.Models
{
    /// <summary>
    /// What a switch's command gets: the new state and the switch's CommandParameter.
    /// </summary>
    public class SwitchData
    {
        public bool Value { get; set; }

        public object Data { get; set; }
    }
}
