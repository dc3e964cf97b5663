using System;

namespace QUANOTIA.Vocabulary
{
    /// <summary>
    /// Ein Kartensatz: die Sprache (Term) und ihre Karteikarten
    /// </summary>
    [Serializable]
    public class CardLanguage
    {
        public string Term { get; set; }
        public Card[] Cards { get; set; }
    }

    /// <summary>
    /// Eine Karteikarte: Begriff und Beschreibung
    /// </summary>
    [Serializable]
    public class Card
    {
        public string Term { get; set; }
        public string Description { get; set; }
    }
}
