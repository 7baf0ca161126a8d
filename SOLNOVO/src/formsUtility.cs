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
            // once the form is closed; Close, not Dispose, ends a modal form's loop under Mono.
            if (kp.KeyChar == 27)
            {
                kp.Handled = true;
                cf.Close();
            }
        }
	}
}
