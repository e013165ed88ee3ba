using System;
using System.Collections;
using Alsavo.Elements;
using System.Drawing;
using System.Windows.Forms;

namespace Alsavo.ElementLists
{
    /// <summary>
    /// Une liste de Graphic2DText.
    /// </summary>
    /// <remarks>
    /// <versionAdded>1.1</versionAdded>
    /// </remarks>
    public class Graphic2DTextList :ArrayList
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe "Graphic2DTextList".
        /// </summary>
        public Graphic2DTextList()
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe "Graphic2DTextList".
        /// </summary>
        public Graphic2DTextList(Graphic2DTextList lst)
        {
            // Each item is rebuilt through the Graphic2DText copy constructor, so the new list
            // does not hold the source's items.
            for (int i = 0; i < lst.Count; i++)
                base.Add(new Graphic2DText(lst.Get(i)));
        }

        /// <summary>
        /// Retourne la variable en position "index"
        /// </summary>
        /// <param name="index">Position de la variable dans la liste.</param>
        /// <returns>La variable de la liste qui est en position "index"</returns>
        public Graphic2DText Get(int index)
        {
            // Throws when the item at that index is not a Graphic2DText, because the list also
            // accepts plain ArrayList.Add.
            return (Graphic2DText)this[index];
        }

        /// <summary>
        /// Retourne la variable qui à le label spécifié.
        /// </summary>
        /// <param name="text">Le label de la variable recherché.</param>
        /// <returns>La variable de la liste qui à le label recherché.</returns>
        public Graphic2DText Get(string text)
        {
            foreach (Graphic2DText t in this)
                if (t.Text == text)
                    return t;
            return null;
        }

        /// <summary>
        /// Ajoute une instance de la classe "Graphic2DText" (préféré à la méthode ArrayList.Add)
        /// </summary>
        /// <param name="text">Valeur de la variable.</param>
        /// <param name="x">La position relative X de la variable.</param>
        /// <param name="y">La position relative Y de la variable.</param>
        public void Add(string text, float x, float y)
        {
            // No uniqueness check: several labels may share the same text, and lookups by text
            // return the first.
            base.Add(new Graphic2DText(text, x, y));
        }

        /// <summary>
        /// Ajoute une instance de la classe "Graphic2DText" (préféré à la méthode ArrayList.Add)
        /// </summary>
        /// <param name="text">Valeur de la variable.</param>
        /// <param name="x">La position relative X de la variable.</param>
        /// <param name="y">La position relative Y de la variable.</param>
        /// <param name="backColor">La couleur de font.</param>
        /// <param name="selectColor">La couleur de font quand survolée</param>
        public void Add(string text, float x, float y, Color backColor, Color selectColor)
        {
            base.Add(new Graphic2DText(text, x, y, backColor, selectColor));
        }

        /// <summary>
        /// Ajoute le contenue d'une autre liste.
        /// </summary>
        /// <param name="lst">La liste à ajouter.</param>
        public void Add(Graphic2DTextList lst)
        {
            // Items are copied one by one, so later changes to this list do not affect the source.
            for (int i = 0; i < lst.Count; i++)
                base.Add(new Graphic2DText(lst.Get(i)));
        }

        /// <summary>
        /// Translate la liste.
        /// </summary>
        /// <param name="x">Translation en X.</param>
        /// <param name="y">Translation en Y.</param>
        public void Translate(float x, float y)
        {
            for (int i = 0; i < Count; i++)
                Get(i).Translate(x, y);
        }

        /// <summary>
        /// Transforme la liste.
        /// </summary>
        /// <param name="muX">Transformation en X.</param>
        /// <param name="muY">Transformation en Y.</param>
        public void Transform(float muX, float muY)
        {
            for (int i = 0; i < Count; i++)
                Get(i).Transform(muX, muY);
        }

        /// <summary>
        /// Applique un angle aléatoire à la liste
        /// </summary>
        /// <param name="rnd">générateur random</param>
        public void Random(Random rnd)
        {
            // Each item draws one of its free angles from rnd.
            for (int i = 0; i < Count; i++)
                Get(i).Random(rnd);
        }

        /// <summary>
        /// Obtient une copie de cette liste
        /// </summary>
        /// <returns>La copie de la liste.</returns>
        public override object Clone()
        {
            // Overrides ArrayList.Clone, which would copy only the references, with an
            // item-by-item copy.
            return new Graphic2DTextList(this);
        }

        /// <summary>
        /// Returns the first label whose box, edges included, contains the point; labels added
        /// earlier win over ones that overlap them.
        /// </summary>
        public Graphic2DText GetDataAt(int x, int y)
        {
            foreach (Graphic2DText t in this)
                if (!(x < t.LabelPosition.X || x > t.LabelPosition.X + t.Width || y < t.LabelPosition.Y || y > t.LabelPosition.Y + t.Height))
                    return t;
            return null;
        }

        /// <summary>
        /// Borne les position des variables dans la surface spécifiée
        /// </summary>
        /// <param name="bound">Surface à borner</param>
        public void CalcGoodAngles(Rectangle bound)
        {
            foreach (Graphic2DText t in this)
                t.CalcGoodAngles(bound);
        }

        /// <summary>
        /// Calcul le minimum en X des résultats.
        /// </summary>
        public float MinX
        {
            get
            {
                float min;
                // The min and max properties throw on an empty list instead of returning a default
                // value.
                if (Count > 0)
                    min = Get(0).PointPosition.X;
                else
                    throw new InvalidOperationException("La liste doit contenir au moins un GraphicVariable");
                // Scans the points, not the labels; the Label variants below cover the label
                // boxes.
                for (int i = 1; i < Count; i++)
                    if (Get(i).PointPosition.X < min)
                        min = Get(i).PointPosition.X;
                return min;
            }
        }

        /// <summary>
        /// Calcul le minimum en Y des résultats.
        /// </summary>
        public float MinY
        {
            get
            {
                float min;
                if (Count > 0)
                    min = Get(0).PointPosition.Y;
                else
                    throw new InvalidOperationException("La liste doit contenir au moins un GraphicVariable");
                for (int i = 1; i < Count; i++)
                    if (Get(i).PointPosition.Y < min)
                        min = Get(i).PointPosition.Y;
                return min;
            }
        }

        /// <summary>
        /// Calcul le maximum en X des résultats.
        /// </summary>
        public float MaxX
        {
            get
            {
                float max;
                if (Count > 0)
                    max = Get(0).PointPosition.X;
                else
                    throw new InvalidOperationException("La liste doit contenir au moins un GraphicVariable");
                for (int i = 1; i < Count; i++)
                    if (Get(i).PointPosition.X > max)
                        max = Get(i).PointPosition.X;
                return max;
            }
        }

        /// <summary>
        /// Calcul le maximum en Y des résultats.
        /// </summary>
        public float MaxY
        {
            get
            {
                float max;
                if (Count > 0)
                    max = Get(0).PointPosition.Y;
                else
                    throw new InvalidOperationException("La liste doit contenir au moins un GraphicVariable");
                for (int i = 1; i < Count; i++)
                    if (Get(i).PointPosition.Y > max)
                        max = Get(i).PointPosition.Y;
                return max;
            }
        }

        /// <summary>
        /// Calcul le minimum en X des résultats.
        /// </summary>
        public float MinXLabel
        {
            get
            {
                float min;
                if (Count > 0)
                    min = Get(0).LabelPosition.X;
                else
                    throw new InvalidOperationException("La liste doit contenir au moins un GraphicVariable");
                Graphic2DText g;
                for (int i = 1; i < Count; i++)
                {
                    g = Get(i);
                    // Measures the label's left edge; width matters only for the maximum.
                    min = Math.Min(g.LabelPosition.X, min);
                }
                return min;
            }
        }

        /// <summary>
        /// Calcul le minimum en Y des résultats.
        /// </summary>
        public float MinYLabel
        {
            get
            {
                float min;
                if (Count > 0)
                    min = Get(0).LabelPosition.Y;
                else
                    throw new InvalidOperationException("La liste doit contenir au moins un GraphicVariable");
                Graphic2DText g;
                for (int i = 1; i < Count; i++)
                {
                    g = Get(i);
                    // Measures the label's top edge; height matters only for the maximum.
                    min = Math.Min(g.LabelPosition.Y, min);
                }
                return min;
            }
        }

        /// <summary>
        /// Calcul le maximum en X des résultats.
        /// </summary>
        public float MaxXLabel
        {
            get
            {
                float max;
                // Measures the right edge of the label box; for example, a label at X 10 with
                // width 40 counts as 50.
                if (Count > 0)
                    max = Get(0).LabelPosition.X + Get(0).Width;
                else
                    throw new InvalidOperationException("La liste doit contenir au moins un GraphicVariable");
                Graphic2DText g;
                for (int i = 1; i < Count; i++)
                {
                    g = Get(i);
                    max = Math.Max(g.LabelPosition.X + g.Width, max);
                }
                return max;
            }
        }

        /// <summary>
        /// Calcul le maximum en Y des résultats.
        /// </summary>
        public float MaxYLabel
        {
            get
            {
                float max;
                // Measures the bottom edge of the label box; for example, a label at Y 5 with
                // height 12 counts as 17.
                if (Count > 0)
                    max = Get(0).LabelPosition.Y + Get(0).Height;
                else
                    throw new InvalidOperationException("La liste doit contenir au moins un GraphicVariable");
                Graphic2DText g;
                for (int i = 1; i < Count; i++)
                {
                    g = Get(i);
                    max = Math.Max(g.LabelPosition.Y + g.Height, max);
                }
                return max;
            }
        }

        /// <summary>
        /// Indexeur standard permettant de récupérer le graphicVariable identifié par son nom.
        /// </summary>
        /// <param name="text">Nom de la variable à récupérer.</param>
        public Graphic2DText this[string text]
        {
            get
            {
                for (int i = 0; i < Count; i++)
                {
                    // Returns the first label with that text, or null when none has it.
                    if (Get(i).Text == text)
                        return Get(i);
                }
                return null;
            }
        }
    }
}
