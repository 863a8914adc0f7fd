namespace Xam.UI.Core.Interfaces
{
    public interface IBasePageViewModel
    {
        /// <summary>
        /// Takes the parameters that the page was pushed with.
        /// </summary>
        void OnPagePushing(params object[] parameters);
    }
}
