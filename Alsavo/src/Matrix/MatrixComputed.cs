using System;
using System.Windows.Forms;

namespace Alsavo.Matrix
{
    /// <summary>
    /// Classe Matrice Computed, Matrice ou les valeurs sont automatique mise a jour en fonction des changement dans le projet.
    /// </summary>
    public abstract class MatrixComputed : MatrixDefault, IComputed , IObserver
    {
        /// <summary>
        /// methode pour mettre a jour les valeur
        /// </summary>
        public abstract void compute();

        /// <summary>
        /// A matrix whose values are recomputed through compute() when an observed object in the
        /// project changes.
        /// </summary>
        public MatrixComputed(Project parent, int height, int width)
            : base(parent, height, width)
        {}
        public MatrixComputed(int height, int width)
            : base(height, width)
        {}

        /// <summary>
        /// UpdateData appelle la methode compute lorsque l'objet observé dans le projet change.
        /// </summary>
        public virtual void UpdateData()
        {
            // Every update recomputes the whole matrix through the subclass's compute().
            compute();
        }
    }
}
