/*
 * Plain data holder for a list's template URL, default view URL, title, description and numeric
 * type codes.
 */
namespace CustomSharePointServices
{
    public class ListCollection
    {
        private string _DocTemplateUrl;
        private string _DefaultViewUrl;
        private string _Title;
        private string _Description;
        /// <summary>
        /// BaseType and ServerTemplate are kept as plain integers rather than SharePoint enum
        /// types.
        /// </summary>
        private int _BaseType;
        private int _ServerTemplate;

        public string DocTemplateUrl { get => _DocTemplateUrl; set => _DocTemplateUrl = value; }
        public string DefaultViewUrl { get => _DefaultViewUrl; set => _DefaultViewUrl = value; }
        public string Title { get => _Title; set => _Title = value; }
        public string Description { get => _Description; set => _Description = value; }
        public int BaseType { get => _BaseType; set => _BaseType = value; }
        public int ServerTemplate { get => _ServerTemplate; set => _ServerTemplate = value; }
    }
}
