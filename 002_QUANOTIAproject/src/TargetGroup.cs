/*
 * Target audience settings: sex, kind of person and an age range, saved to TargetGroup.ini.
 */
namespace QUANOTIA.project
{
    /// <summary>
    /// Zielgruppe der Webseite
    /// </summary>
    public class TargetGroup
    {
        public enum SexType { Both, Male, Female }
        public enum PersonType { All, Private, Business }

        public SexType Sex { get; set; }
        public PersonType Persons { get; set; }
        public short AgeBegin { get; set; }
        public short AgeEnd { get; set; }
    }
}
