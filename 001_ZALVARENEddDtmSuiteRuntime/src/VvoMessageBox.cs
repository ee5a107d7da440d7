namespace ZALVAREN.EddDtmSuite.Runtime
{
  /// <summary>
  /// Provides own message box constants instead of using the Windows.Forms ones.
  /// </summary>
  public class VvoMessageBox
  {
      /// <summary>
      /// Specifies constants defining which buttons to display on a message box.
      /// </summary>
      public enum VvoMessageBoxButtons
      {
          /// <summary>
          /// Display OK button.
          /// </summary>
          OK,
          /// <summary>
          /// Display OK and Cancel buttons.
          /// </summary>
          OKCancel,
          /// <summary>
          /// Display Abort, Retry, and Ignore buttons.
          /// </summary>
          AbortRetryIgnore,
          /// <summary>
          /// Display Yes, No and Cancel buttons.
          /// </summary>
          YesNoCancel,
          /// <summary>
          /// Display Yes and No buttons.
          /// </summary>
          YesNo,
          /// <summary>
          /// Display Retry and Cancel buttons.
          /// </summary>
          RetryCancel
      };

      /// <summary>
      /// Specifies constants defining which icon to display on a message box.
      /// </summary>
      public enum VvoMessageBoxIcon
      {
          /// <summary>
          /// The message box contains no symbols.
          /// </summary>
          None = 0,
          /// <summary>
          /// The message box contains a symbol consisting of white X in a circle with a red background.
          /// </summary>
          Error = 0x10,
          /// <summary>
          /// The message box contains a symbol consisting of a question mark in a circle. The question mark message icon
          /// is no longer recommended because it does not clearly represent a specific type of message and because the
          /// phrasing of a message as a question could apply to any message type. In addition, users can confuse the
          /// message symbol question mark with Help information. Therefore, do not use this question mark message
          /// symbol in your message boxes. The system continues to support its inclusion only for backward compatibility.
          /// </summary>
          Question = 0x20,
          /// <summary>
          /// The message box contains a symbol consisting of an exclamation point in a triangle with a yellow background.
          /// </summary>
          Exclamation = 0x30,
          /// <summary>
          /// The message box contains a symbol consisting of a lowercase letter i in a circle.
          /// </summary>
          Information = 0x40
      };

      /// <summary>
      /// The VvoMessageBoxDefaultButton enum is used to specify the default button for a MessageBox.
      /// </summary>
      public enum VvoMessageBoxDefaultButton
      {
          /// <summary>
          /// The first button on the MessageBox is the default button.
          /// </summary>
          Button1,
          /// <summary>
          /// The second button on the MessageBox is the default button.
          /// </summary>
          Button2,
          /// <summary>
          /// The third button on the MessageBox is the default button.
          /// </summary>
          Button3
      };

      /// <summary>
      /// Specifies identifiers to indicate the return value of a dialog box.
      /// </summary>
      public enum VvoDialogResult
      {
          /// <summary>
          /// Nothing is returned from the dialog box. This means that the modal dialog continues running.
          /// </summary>
          None = 0,
          /// <summary>
          /// The dialog box return value is OK (usually sent from a button labeled OK).
          /// </summary>
          OK,
          /// <summary>
          /// The dialog box return value is Cancel (usually sent from a button labeled Cancel).
          /// </summary>
          Cancel,
          /// <summary>
          /// The dialog box return value is Abort (usually sent from a button labeled Abort).
          /// </summary>
          Abort,
          /// <summary>
          /// The dialog box return value is Retry (usually sent from a button labeled Retry).
          /// </summary>
          Retry,
          /// <summary>
          /// The dialog box return value is Ignore (usually sent from a button labeled Ignore).
          /// </summary>
          Ignore,
          /// <summary>
          /// The dialog box return value is Yes (usually sent from a button labeled Yes).
          /// </summary>
          Yes,
          /// <summary>
          /// The dialog box return value is No (usually sent from a button labeled No).
          /// </summary>
          No
      }

      /// <summary>
      /// Gets the <see cref="VvoDialogResult"/> value for a given system dialog result.
      /// </summary>
      /// <param name="systemDialogResult">The numeric system dialog result.</param>
      /// <returns>The matching dialog result; OK for unknown values.</returns>
      public static VvoMessageBox.VvoDialogResult GetVvoDialogResult(int systemDialogResult)
      {
          // Unknown values fall through the switch and keep this initial OK, so a caller cannot
          // tell an unrecognized code from a real OK.
          VvoDialogResult result = VvoDialogResult.OK;
          // The numbers 0 to 7 map one to one onto the enum members None through No in declaration
          // order, which gives them the same underlying values; the switch keeps that mapping
          // explicit.
          switch (systemDialogResult)
          {
              // Zero maps to None, which the enum documents as a dialog that has not returned yet.
              case 0:
                  result = VvoDialogResult.None;
                  break;
              case 1:
                  result = VvoDialogResult.OK;
                  break;
              case 2:
                  result = VvoDialogResult.Cancel;
                  break;
              case 3:
                  result = VvoDialogResult.Abort;
                  break;
              case 4:
                  result = VvoDialogResult.Retry;
                  break;
              case 5:
                  result = VvoDialogResult.Ignore;
                  break;
              case 6:
                  result = VvoDialogResult.Yes;
                  break;
              case 7:
                  result = VvoDialogResult.No;
                  break;
          }
          // Negative numbers and anything above 7 also end here as OK; nothing is thrown for
          // out-of-range input.
          return result;
      }
  }
}
