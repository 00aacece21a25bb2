/*
 * Reads four values from an XML document through XMLHelper: the updated version, the path of the
 * updated files, the role used to apply the update, and the files' signature. The constructor's
 * flag says whether the string is the content itself or a file path. Each property looks its key
 * up again through XMLHelper on every read, and nothing is cached.
 */
namespace Updater.Busineslogic
{
    public class XMLManager
    {

        #region Static / Const

        const string updated_version = "updated_version";
        const string updated_files_path = "updated_files_path";
        const string apply_update_role = "apply_update_role";
        const string updated_files_signature = "updated_files_signature";

        #endregion

        #region Members

        XMLHelper _helper;
      
        #endregion

        #region Constructors
        public XMLManager(string filePatheOrContent, bool isContent)
        {
            _helper = new XMLHelper(filePatheOrContent, isContent);
        }
        #endregion

        #region Propertiews
        public string UpdatedVersion { get { return _helper.GetValue(updated_version); } }
        public string UpdatedFilesHttpPath { get { return _helper.GetValue(updated_files_path); } }
        public string UpdateRole { get { return _helper.GetValue(apply_update_role); } }
        public string UpdatedFilesSignature { get { return _helper.GetValue(updated_files_signature); } }
        #endregion
    }
}
