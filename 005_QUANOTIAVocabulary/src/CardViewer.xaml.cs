/*
 * Loads a serialized card set from a .bin file in the executable's data\cards folder and shows one
 * card at a time as term and description. LoadData must run first, because it fills oLanguage and
 * resets sActualIndex, which CheckIndex and the prev/next handlers all share. CheckIndex hides the
 * arrow at either end of the card array. Deserialization goes through the nested binder, which
 * only resolves types from this assembly or a narrow set of core types.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Windows.Resources;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace QUANOTIA.Vocabulary
{
    /// <summary>
    /// Interaktionslogik für CardViewer.xaml
    /// </summary>
    public partial class CardViewer : Window
    {
        //Das geladene Sprache
        CardLanguage oLanguage;
        /// <summary>
        /// Position of the shown card in oLanguage.Cards; as a short it can address at most 32767
        /// cards.
        /// </summary>
        short sActualIndex;

        public CardViewer()
        {
            InitializeComponent();
        }

        public bool LoadData(string sName)
        {
            BinaryFormatter bFormatter = null;
            FileStream fStream = null;
            bool bLoaded = false;

            try
            {
                bFormatter = new BinaryFormatter();
                bFormatter.Binder = new CardBinder();

                // For sName "en" this opens <exe folder>\data\cards\en.bin, and FileShare.None
                // keeps other openers out while it is read.
                fStream = new FileStream(System.IO.Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\data\cards\" + sName + ".bin", FileMode.Open, FileAccess.Read, FileShare.None);

                oLanguage = (CardLanguage)bFormatter.Deserialize(fStream);

                sActualIndex = 0;

                // With a single card, index 0 equals Length - 1, so both arrows are hidden.
                CheckIndex();

                // An empty card array throws here, so LoadData ends in the catch and returns
                // false.
                AnswerText.Text = oLanguage.Cards[sActualIndex].Term;
                QuestionText.Text = oLanguage.Cards[sActualIndex].Description;

                this.Title = oLanguage.Term + " Karteikarten";

                bLoaded = true;
            }
            catch 
            {
                // Any failure, such as a missing file, a rejected type or a wrong cast, shows this
                // message and leaves bLoaded false.
                MessageBox.Show("Die Karteikarten-Daten konnten nicht geladen werden. Vermutlich ist die Datei beschädigt." + "\n" + "Überprüfen Sie Ihren Programmordner oder führen Sie das \"Karteikarten-Update\" aus und versuchen es erneut.", "Ungültige BIN-Datei", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                // fStream stays null if the FileStream constructor threw.
                if (fStream != null)
                    fStream.Close();
            }

            return bLoaded;
        }

        private void CheckIndex()
        {
            if (sActualIndex == 0)
                ButtonPrev.Visibility = Visibility.Hidden;
            else
                ButtonPrev.Visibility = Visibility.Visible;

            // With 5 cards, index 4 hides Next.
            if (sActualIndex == oLanguage.Cards.Length - 1)
                ButtonNext.Visibility = Visibility.Hidden;
            else
                ButtonNext.Visibility = Visibility.Visible;
        }

        private void ButtonPrev_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Stays at 0 or above only because CheckIndex hides Prev at index 0.
            sActualIndex--;
            CheckIndex();
            AnswerText.Text = oLanguage.Cards[sActualIndex].Term;
            QuestionText.Text = oLanguage.Cards[sActualIndex].Description;            
        }

        private void ButtonNext_MouseDown(object sender, MouseButtonEventArgs e)
        {
            sActualIndex++;
            CheckIndex();
            AnswerText.Text = oLanguage.Cards[sActualIndex].Term;
            QuestionText.Text = oLanguage.Cards[sActualIndex].Description;  
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.Hide();
            // Cancelling the close keeps the instance alive, so it can be shown again after
            // another LoadData.
            e.Cancel = true;
        }

        //Erlaubt beim Laden nur die Typen der Karteikarten-Daten
        private sealed class CardBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // With throwOnError false, an unknown type yields null, and the throw below then
                // aborts deserialization.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);

                if (type != null && IsAllowed(type))
                    return type;

                throw new SerializationException("Nicht erlaubter Typ: " + typeName);
            }

            private static bool IsAllowed(Type type)
            {
                // Arrays are judged by their element type.
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());

                if (typeof(Delegate).IsAssignableFrom(type))
                    return false;

                if (type.Assembly == typeof(CardViewer).Assembly)
                    return true;

                if (type.Assembly != typeof(object).Assembly)
                    return false;

                // Core-library generics pass only from System.Collections.Generic with every type
                // argument allowed, e.g. List<string>.
                if (type.IsGenericType)
                    return type.Namespace == "System.Collections.Generic" && type.GetGenericArguments().All(IsAllowed);

                return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime);
            }
        }
    }
}
