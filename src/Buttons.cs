/*
 * Sets up the shared button base for this assembly. Graphics are read from the executing assembly
 * under the WildfireOcpGui.Resources. prefix, text uses the label colour, and the Select key is
 * the highlight key. Text and sizes scale to three quarters when Utils.Scale is set. The
 * SetKeyEvent overloads only translate a Utils.Button into the key type the base expects.
 */
#region

using System.Reflection;
using System.Windows.Forms;

#endregion

namespace WildfireOcpGui {
  public class Buttons:ButtonsBase {

    /// <constructor>
    public Buttons(Control a_controlParent, string a_strGraphicUp, string a_strGraphicDown, int a_iOffsetX, int a_iOffsetY)
      : this( a_controlParent, a_strGraphicUp, a_strGraphicDown, null, null, a_iOffsetX, a_iOffsetY ) {
    }

    /// <constructor>
    public Buttons(Control a_controlParent, string a_strGraphicUp, string a_strGraphicDown, string a_strGraphicHighlightUp, string a_strGraphicHighlightDown, int a_iOffsetX, int a_iOffsetY)
      : base( System.Reflection.Assembly.GetExecutingAssembly(), a_controlParent ) {
      BorderButtonGraphic = 8;
      HighlightKey = Utils.GetKeyType( Utils.Button.Select );
      TextColor = Utils.colorLABEL_TEXT;
      TextPointSize = 16;
      // With scaling on, the 16-point text becomes 16 * 3 / 4 = 12, and the same 3/4 ratio is
      // passed to the base.
      if ( Utils.Scale )
        TextPointSize = TextPointSize * 3/4;
      ScaleNumerator = Utils.Scale ? 3 : 1;
      ScaleDenominator = Utils.Scale ? 4 : 1;
      GraphicPrefix = "WildfireOcpGui.Resources.";
      // Create runs last so it sees every property set above.
      Create( a_strGraphicUp, a_strGraphicDown, a_strGraphicHighlightUp, a_strGraphicHighlightDown, a_iOffsetX, a_iOffsetY );
    }

    ~Buttons() {
      Dispose( false );
    }

    /// <summary>
    ///   Overload SetKeyEvent.
    /// </summary>
    public new void SetKeyEvent( Control a_controlParent, Utils.Button a_button ) {
      // Call base class SetKeyEvent, only thing being done here is providing a handy translation.
      base.SetKeyEvent( a_controlParent, Utils.GetKeyType( a_button ) );
    }

    /// <summary>
    ///   Overload SetKeyEvent.
    /// </summary>
    public new void SetKeyEvent( Control a_controlParent, Utils.Button a_button, bool a_blKeyUp ) {
      // Call base class SetKeyEvent, only thing being done here is providing a handy translation.
      base.SetKeyEvent( a_controlParent, Utils.GetKeyType( a_button ), a_blKeyUp );
    }
  }
}
