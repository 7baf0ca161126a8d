using System.Windows.Forms;

namespace SOLNOVO
{
	public class formsUtility
	{

		public formsUtility()
		{
		}

        public static void CloseFormWhenPressESC(KeyPressEventArgs kp, Form cf)
        {
            // Key char 27 is ESC. Marking it handled keeps the key from being processed further
            // once the form is disposed.
            if (kp.KeyChar == 27)
            {
                kp.Handled = true;
                cf.Dispose();
            }
        }
	}
}
