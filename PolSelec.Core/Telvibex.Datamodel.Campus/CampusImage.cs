/*
 * Holds one image linked to a CampusProduct: the raw bytes, German and English designation and
 * description texts, a content category and an image format. It is a plain data holder derived
 * from ObjBase with no logic. Each property reads or writes its backing field, and nothing checks
 * that the bytes match the chosen format.
 */
namespace Telvibex.Datamodel.Campus
{
    public class CampusImage : Common.ObjBase
    {

        private byte[] _binaryData;
        private string _description;
        private string _descriptionEn;
        private string _designation;
        private string _designationEn;
        private CampusProduct _product;
        private ETypeOfContent _typeOfContent;
        private ETypeOfImage _typeOfImage;
        /// <summary>
        /// The array is stored and returned by reference, so a caller that changes it afterwards
        /// changes the image held here.
        /// </summary>
        public byte[] BinaryData
        {
            get
            {
               return this._binaryData;
            }
            set
            { this._binaryData = value; }
        }
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {  this._description = value; }
        }
        public string DescriptionEn
        {
            get
            {
                return this._descriptionEn;
            }
            set
            {  this._descriptionEn = value; }
        }
        public string Designation
        {
            get
            {
                return this._designation;
            }
            set
            {  this._designation = value; }
        }
        public string DesignationEn
        {
            get
            {
                return this._designationEn;
            }
            set
            { this._designationEn = value; }
        }
        public CampusProduct Product
        {
            get
            {
                return this._product;
            }
            set
            { this._product = value; }
        }
        public ETypeOfContent TypeOfContent
        {
            get
            {
                return this._typeOfContent;
            }
            set 
            {  this._typeOfContent = value; }
        }
        public ETypeOfImage TypeOfImage
        {
            get
            {
                return this._typeOfImage;
            }
            set
            { this._typeOfImage = value; }
           
        }

        /// <summary>
        /// Undef is 0, so a newly created image reports Undef until TypeOfContent is set.
        /// </summary>
        public enum ETypeOfContent
        {
            Undef = 0,
            EigenschaftsVerlauf = 10
        }

        /// <summary>
        /// No member has the value 0, so a newly created image has TypeOfImage 0, which is neither
        /// Svg nor Png, until the property is set.
        /// </summary>
        public enum ETypeOfImage
        {
            Svg = 10,
            Png = 20
        }
    }
}
