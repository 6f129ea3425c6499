/*
 * Usage record whose only data is the user type, customer or developer.
 */
namespace Telvibex.Datamodel.CustomerRelation
{
    public class SoftwareNutzung
    {
        public enum ETypeOfUser
        {
            Customer,
            Developer
        }

        public ETypeOfUser TypeOfUser { get; set; }
    }
}
