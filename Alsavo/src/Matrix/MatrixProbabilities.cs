/*
 * A MatrixComputed for probabilities; the constructors that take one size make it square, height
 * by height.
 */
using System;
using System.Windows.Forms;


namespace Alsavo.Matrix
{
    public class MatrixProbabilities : MatrixComputed , IObserver
    {
        public MatrixProbabilities(Project parent, int height, int width)
            : base(parent , height, width)
        {}
        public MatrixProbabilities(Project parent, int height)
            : base(parent, height, height)
        { }

        public MatrixProbabilities(int height)
            : base(height, height)
        {}
        /// <summary>
        /// Empty, so the inherited UpdateData leaves the stored values unchanged.
        /// </summary>
        public override void compute()
        {}
    }
}
