#region Using Directives

using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Alsavo.Elements;
using System.Runtime.Serialization.Formatters.Binary;
using WordDocumentEditor;


#endregion

namespace Alsavo.ElementLists
{
    /// <summary>
    /// Classe abstraite permettant de définir des listes génériques d'éléments (pas obligatoirement hétérogènes).
    /// </summary>
    /// <remarks>
    ///		- <versionAdded>1.0</versionAdded><br/><versionModified>1.1</versionModified>
    ///		- Elle hérite de CollectionBase qui implémente l'interface System.Collections.IList.
    ///		- Cette classe encapsule un objet <see cref="System.Collections.ArrayList"/> qui permet de stocker et d'accéder facilement à un ensemble d'objets.
    /// </remarks>
    [Serializable]
    public abstract class ElementList : CollectionBase, ICloneable
    {
        /// <summary>
        /// Provoque la création de l'élément XML associé à un objet.
        /// </summary>
        /// <returns>Le nœud de type XmlElement associé à l'objet.</returns>
        public abstract XmlNode ToXML();

        /// <summary>
        /// Remplit un objet à partir d'un objet de type XmlNodeList.
        /// </summary>
        /// <param name="nodeList">Objet XmlNodeList provenant d'un fichier XML.</param>
        public abstract void FromXML(XmlNodeList nodeList);

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public ElementList()
        {
        }

        /// <summary>
        /// Constructeur permettant d'initialiser la liste avec deux sous liste.
        /// <remarks>
        ///     <note>
        ///     Remarque : ce constructeur permet de rajouter un élément à une liste.
        ///     </note>
        /// </remarks>
        /// </summary>
        /// <param name="head">Élément que l'on veut ajouter à la liste.</param>
        /// <param name="tail">Liste existante.</param>
        public ElementList(Element head, ElementList tail)
        {
            // Head goes first, then every element of tail in order; each goes through the
            // duplicate check in Add.
            this.Add(head);
            this.Add(tail);
        }


        /// <summary>
        /// Crée un clone de la liste courante.
        /// </summary>
        /// <remarks>La méthode renvoie une copie profonde de la collection courante. Si un élément est
        /// modifié dans la liste retournée, il est nécessaire de modifier aussi l'original.</remarks>
        /// <returns>Une copie de la liste courante</returns>
        public virtual object Clone()
        {
            // Serializing and deserializing gives a deep copy, so every element type in the list
            // must be serializable.
            MemoryStream memo = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(memo, this);
            memo.Position = 0;
            return bf.Deserialize(memo);
        }

        ///<summary>
        ///Affiche le contenu de la liste.
        ///</summary>
        ///<remarks>
        /// Méthode destinée à servir uniquement aux phases de débugage. Elle affiche les désignations longues de tous les éléments de la liste courante.
        ///</remarks>
        public void Print()
        {
            foreach (Element elt in this)
                System.Console.Write(elt.LongLabel + " | ");
            System.Console.WriteLine();
        }

        /// <summary>
        /// Permet de tester si une liste contient un élément donné.
        /// </summary>
        /// <remarks>
        /// La fonction compare les références des éléments contenus dans les listes avec la référence de l'élément à tester.
        /// </remarks>
        /// <param name="elt">L'élément que l'on veut savoir s'il est contenu dans la liste.</param>
        /// <returns>"Vrai" si la liste courante contient l'élément "elt" en argument, "Faux" sinon.</returns>
        public bool Contains(Element elt)
        {
            // Compares references, so two distinct elements with identical labels are not
            // considered contained.
            foreach (Element listElt in this)
                if (listElt == elt)
                    return true;
            return false;
        }

        /// <summary>
        /// Permet de tester si une liste contient des données équivalentes à un élément donné.
        /// </summary>
        /// <param name="elt">L'élément que l'on veut savoir s'il est contenu dans la liste.</param>
        /// <returns>"Vrai" si la liste courante contient un élément avec les mêmes données que "elt" en argument, "Faux" sinon.</returns>
        public bool ContainsData(Element elt)
        {
            // Matches only when both the short and the long label are equal, unlike Add, which
            // rejects a match on either.
            foreach (Element listElt in this)
                if (listElt.ShortLabel == elt.ShortLabel && listElt.LongLabel == elt.LongLabel)
                    return true;
            return false;
        }

        /// <summary>
        /// Supprime les éléments dont les index sont passés en argument dans une liste.
        /// </summary>
        ///	<remarks>
        ///	Si la liste d'index est de type System.Windows.Forms.DataGridTableStyle.DataGridColumnStyleCollection alors elle ne peut pas être triée par l'algorithme
        ///	de tri. Il faut créer un objet de type ArrayList et copier chaque élément de la collection dans ce nouvel objet.
        ///	</remarks>
        ///<param name="indexList">La liste des index à supprimer.</param>
        public void RemoveElementsByIndex(IList indexList)
        {
            try
            {
                // Indices are removed from highest to lowest so that each removal does not shift
                // the positions still to remove; for example, removing 1 and 3 in that order would
                // delete the wrong second element.
                if (indexList.Count > 1)
                    Sort.BubbleSort(indexList, new Sort.ComparisonDelegate(DescendingComparison));
                // A non-integer index throws InvalidCastException here; the elements removed
                // before it stay removed.
                foreach (int i in indexList)
                    List.RemoveAt(i);
                Project.HasChanged = true;
            }
            catch (InvalidCastException except)
            {
                MessageBox.Show("Le type des éléments de la liste d'index doit impérativement être entier !\r\n" + except.Message,
                                XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Renvoie l'index de l'élément dont la désignation longue correspond à celle donnée en somme.
        /// </summary>
        /// <param name="longLabel">La désignation longue de l'élément dont on veut connaître l'index.</param>
        /// <returns>L'index correspondant à longLabel.</returns>
        public int GetByLongLabel(string longLabel)
        {
            int idx = 0;
            foreach (Element elt in this)
            {
                if (elt.LongLabel == longLabel)
                    return idx;
                ++idx;
            }
            // Returns -1 when no element has that long label; the first match wins.
            return -1;
        }

        /// <summary>
        /// Renvoie l'index de l'élément dont la désignation courte correspond à celle donnée en somme.
        /// </summary>
        /// <param name="shortLabel">La désignation courte de l'élément dont on veut connaître l'index.</param>
        /// <returns>L'index correspondant à shortLabel.</returns>
        public int GetByShortLabel(string shortLabel)
        {
            int idx = 0;
            foreach (Element elt in this)
            {
                if (elt.ShortLabel == shortLabel)
                    return idx;
                ++idx;
            }
            // Returns -1 when no element has that short label; the first match wins.
            return -1;
        }

        /// <summary>
        /// Renvoie la liste des éléments sous forme d'ArrayList.
        /// </summary>
        /// <returns>Un ArrayList avec tous les éléments contenus dans la liste.</returns>
        public ArrayList ToArrayList()
        {
            ArrayList array = new ArrayList(Count);
            for (int i = 0; i < Count; ++i)
                array.Add(this[i].ToArray());
            return array;
        }

        ///<summary>
        /// Ajoute un élément donné à la liste courante.
        /// </summary>
        /// <remarks>
        /// Les éléments des listes ont des désignations courtes et longues qui les
        /// identifient uniquement. Deux éléments d'une même liste ne peuvent pas avoir
        /// une même désignation longue ou une même désignation courte.
        /// </remarks>
        ///<param name="elt">Élément à ajouter</param>
        ///<returns>L'élément ajouté, ou null s'il n'a pas pu être ajouté.</returns>
        public virtual Element Add(Element elt)
        {
            // Rejects the element if either its short or its long label is already used, which
            // keeps both labels unique in the list.
            foreach (Element listElt in this)
                if (listElt.ShortLabel == elt.ShortLabel || listElt.LongLabel == elt.LongLabel)
                {
                    System.Windows.Forms.MessageBox.Show("\"" + elt.LongLabel + " (" + elt.ShortLabel + ")\" " + XmlLabelHandler.GetMsg("Error.AlreadyExists"),
                                                         XmlLabelHandler.GetMsg("Error"), System.Windows.Forms.MessageBoxButtons.OK,
                                                         System.Windows.Forms.MessageBoxIcon.Error);
                    // Callers must check for null; the user has already been shown the error.
                    return null;
                }
            List.Add(elt);
            Project.HasChanged = true;
            return elt;
        }

        ///<summary>
        /// Ajoute une liste d'éléments donnée à la liste courante.
        /// </summary>
        ///<param name="elementList">Liste d'éléments à ajouter</param>
        ///<returns>La liste courante.</returns>
        public virtual ElementList Add(ElementList elementList)
        {
            // Each element is added on its own, so duplicates are skipped individually and the
            // rest are still added.
            foreach (Element elt in elementList)
                Add(elt);
            return this;
        }

        ///<summary>
        /// Insère tous les éléments d'une liste dans un document Word.
        /// </summary>
        ///<param name="wordEditor">Document Word où seront insérés les éléments.</param>
        ///<param name="style">Style à appliquer au texte (liste à puces)</param>
        public void ToWordSimple(DocumentEditor wordEditor, string style)
        {
            // A null style keeps the editor's current text style.
            if (style != null)
                wordEditor.SetTextStyle(style);
            List<string> lst = new List<string>();
            foreach (Element e in this)
                lst.Add(elementFormat(e));
            wordEditor.Bulleting(lst);
        }

        /// <summary>
        /// Formate un élément sous la forme suivante : description longue (description courte).
        /// </summary>
        /// <param name="e">Élément à formater.</param>
        /// <returns>Le texte formaté.</returns>
        public string elementFormat(Element e)
        {
            return (e.LongLabel + " (" + e.ShortLabel + ")");
        }

        ///<summary>
        /// Insère des éléments détaillés dans un document Word.
        /// </summary>
        ///<param name="wordEditor">Document Word ou seront insérés les éléments.</param>
        ///<param name="heading">Style à appliquer pour le titre du paragraphe.</param>
        ///<param name="blockText">Style à appliquer pour le texte du paragraphe.</param>
        ///<param name="displayEmpty"> Spécifie si les champs vides doivent être affichés. </param>
        public void ToWordDetailed(DocumentEditor wordEditor, string heading, string blockText, bool displayEmpty)
        {
            foreach (Element e in this)
            {
                e.ToWordDetailed(wordEditor, heading, blockText, displayEmpty);
            }
        }

        /// <summary>
        /// Teste l'égalité des deux listes en comparant les désignations courtes des éléments de chaque liste.
        /// </summary>
        /// <param name="elementList">Liste d'éléments à comparer avec la liste courante.</param>
        /// <returns>"Vrai" si les deux listes ont les mêmes désignations courtes, "Faux" sinon.</returns>
        public bool IsEqual(ElementList elementList)
        {
            // Order matters: the same short labels in a different order compare as unequal.
            if (elementList == null || elementList.Count != Count)
                return false;
            int i = 0;
            foreach (Element elt in this)
                if (elt.ShortLabel != elementList[i++].ShortLabel)
                    return false;
            return true;
        }

        ///<summary>
        ///Retourne l'objet à l'index indiqué si celui-ci est de type type.
        ///</summary>
        ///<param name="idx">Index de l'élément contenu dans la liste.</param>
        ///<param name="type">Type de l'index recherché.</param>
        ///<returns>Un objet de type type, ou null s'il n'y a pas de tels objet.</returns>
        protected object GetAtIndex(int idx, Type type)
        {
            try
            {
                Object obj = List[idx];
                // Requires the exact type; a subclass of the requested type is also rejected.
                if (obj.GetType() != type)
                    throw new InvalidCastException();
                return obj;
            }
            catch (ArgumentOutOfRangeException err)
            {
                MessageBox.Show(XmlLabelHandler.GetMsg("Error.IndexOutOfRange") + "\r\n" + err.Message,
                                XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            catch (InvalidCastException err)
            {
                MessageBox.Show("L'objet à l'index " + idx + " n'est pas de type " + type + " !\r\n" + err.Message,
                                XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Reverses the usual order so that the sort puts larger indices first; for example, 5
        /// before 2 returns -1.
        /// </summary>
        private int DescendingComparison(object first, object second)
        {
            int firstOperand = (int) first;
            int secondOperand = (int) second;

            if (firstOperand < secondOperand)
                return 1;
            if (firstOperand > secondOperand)
                return -1;
            return 0;
        }

        /// <summary>
        /// Propriété d'indexation d'une liste
        /// arrayList[idx] <=> arrayList.Item(idx).
        /// </summary>
        public Element this[int idx]
        {
            get
            {
                try
                {
                    return (Element) List[idx];
                }
                catch (ArgumentOutOfRangeException)
                {
                    MessageBox.Show(XmlLabelHandler.GetMsg("Error.IndexOutOfRange"),
                                    XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            set
            {
                try
                {
                    List[idx] = value;
                    Project.HasChanged = true;
                }
                catch (ArgumentOutOfRangeException)
                {
                    MessageBox.Show(XmlLabelHandler.GetMsg("Error.IndexOutOfRange"),
                                    XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Propriété d'indexation d'une liste par le label.
        /// </summary>
        /// <param name="label">Le label de l'objet</param>
        /// <return>L'indexe de l'objet qui a pour désignation longue ou courte "label"</return>
        public int this[string label]
        {
            get
            {
                for (int i = 0; i < Count; ++i)
                {
                    // Matches either label and returns the first index found, so a long label
                    // equal to another element's short label can resolve to that other element.
                    if (this[i].LongLabel == label || this[i].ShortLabel == label)
                        return i;
                }
                // Returns -1 when no label matches.
                return -1;
            }
        }
    }
}
