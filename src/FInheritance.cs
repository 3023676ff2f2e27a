using System.Windows.Forms;

namespace FentaTec
{
    // The base form of the program's forms.
    public class FInheritance : Form
    {
    }
}
