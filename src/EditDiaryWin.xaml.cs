using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace myDiary
{
    public partial class EditDiary : PhoneApplicationPage
    {
        public EditDiary()
        {
            InitializeComponent();
        }
    }
}
