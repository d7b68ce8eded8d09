using System;
using System.Windows.Controls;
using System.Windows.Input;

/// <summary>
/// The time editor that TimeBox.xaml declares under an empty clr-namespace (the global namespace
/// of this assembly); it was not shipped. A text box held to the mask "HH:mm": digits overwrite
/// in place, the colon stays, and a digit that would make no valid time is refused.
/// </summary>
public class MaskedTimeEdit : TextBox
{
    public MaskedTimeEdit()
    {
        MaxLength = 5;
        Text = "00:00";
    }

    protected override void OnPreviewTextInput(TextCompositionEventArgs e)
    {
        e.Handled = true;
        if (e.Text.Length != 1 || !char.IsDigit(e.Text[0]))
            return;
        int pos = CaretIndex == 2 ? 3 : CaretIndex;
        if (pos > 4)
            return;
        char[] chars = Text.ToCharArray();
        chars[pos] = e.Text[0];
        string next = new string(chars);
        TimeSpan time;
        if (!TimeSpan.TryParseExact(next, "hh\\:mm", null, out time))
            return;
        Text = next;
        CaretIndex = pos == 1 ? 3 : pos + 1;
    }

    protected override void OnPreviewKeyDown(KeyEventArgs e)
    {
        // Deleting would break the mask; a digit typed over a place replaces it instead.
        if (e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.Space)
            e.Handled = true;
        else
            base.OnPreviewKeyDown(e);
    }
}
