// Stand-in for the scope's UI service libraries (Zalrotor.Scope.UI.Constants, .Error, .Interface, .Manager):
// dialog results and icons, the message notifier (a plain modeless form that calls back on close),
// the screen-image interfaces and the screen capture.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Zalrotor.Scope.UI.Constants;
using Zalrotor.Scope.UI.Interface;

namespace Zalrotor.Scope.UI.Constants
{
    public enum ErrorDialogResult { OK = 0, Ok = 0, Cancel = 1, DialogResultCancel = 1, Yes = 0, No = 1, Close = 4, Skip = 5 }

    public enum ErrorDialogType { Notifier, Confirmer, TimedNotifier }

    public enum ErrorIcons { Exclamation, Information, Warning, Stop }

    public enum ColorSchemes { Normal, RestoreScope }

    public enum EnumSaveAsType { PNG, BMP, JPG }

    public enum EnumImgView { ImageViewFullScreen, ImageViewGraticule }
}

namespace Zalrotor.Scope.UI.Interface
{
    /// <summary>Draws a control into the scope's screen image.</summary>
    public interface IImageManager
    {
        bool DrawScreenImage(Graphics p_objGrx, ColorSchemes p_eDrawMode);
    }

    /// <summary>The scope's main form.</summary>
    public interface IBeltaraScope
    {
    }
}

namespace Zalrotor.Scope.UI.Manager
{
    /// <summary>Saves a picture of the scope's main form.</summary>
    public class ImageManager
    {
        private readonly IBeltaraScope scope;

        public ImageManager(IBeltaraScope scope)
        {
            this.scope = scope;
        }

        public void SaveScreenCapture(string fileName, EnumSaveAsType saveAs, ColorSchemes scheme, EnumImgView view, bool overwrite)
        {
            Control form = scope as Control;
            if (form == null || (!overwrite && System.IO.File.Exists(fileName)))
            {
                return;
            }

            Action capture = () =>
            {
                using (Bitmap bitmap = new Bitmap(Math.Max(1, form.Width), Math.Max(1, form.Height)))
                {
                    form.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                    ImageFormat format = saveAs == EnumSaveAsType.BMP ? ImageFormat.Bmp
                        : saveAs == EnumSaveAsType.JPG ? ImageFormat.Jpeg : ImageFormat.Png;
                    bitmap.Save(fileName, format);
                }
            };
            if (form.InvokeRequired) form.Invoke(capture); else capture();
        }
    }
}

namespace Zalrotor.Scope.UI.Error
{
    /// <summary>
    /// Shows messages in a small modeless form and calls the close callback with the user's answer.
    /// A timed notifier closes by itself.
    /// </summary>
    public class BeltaraMessageNotifier
    {
        public delegate void NotifierCloseNotify(ErrorDialogResult p_eResult, ErrorDialogType p_eDialogType, string p_strErrorName);

        private const int DefaultTimeoutMs = 3000;
        private static readonly BeltaraMessageNotifier notifier = new BeltaraMessageNotifier();

        public static BeltaraMessageNotifier GetNotifier
        {
            get { return notifier; }
        }

        public void ShowMessage(Form parent, ErrorDialogType type, string message, Image image, ErrorIcons icon,
            string errorName, string title, int timeout, NotifierCloseNotify callback, bool modal)
        {
            Show(parent, type, message, icon, errorName, title, timeout, callback);
        }

        public void ShowConfirmer(Form parent, string message, NotifierCloseNotify callback)
        {
            Show(parent, ErrorDialogType.Confirmer, message, ErrorIcons.Exclamation, string.Empty, string.Empty, -1, callback);
        }

        public void ShowFatal(Form parent, string message)
        {
            Show(parent, ErrorDialogType.Notifier, message, ErrorIcons.Stop, string.Empty, string.Empty, -1, null);
        }

        private static void Show(Form parent, ErrorDialogType type, string message, ErrorIcons icon, string errorName,
            string title, int timeout, NotifierCloseNotify callback)
        {
            ErrorDialogResult result = ErrorDialogResult.Close;
            Form box = new Form
            {
                Text = string.IsNullOrEmpty(title) ? icon.ToString() : title,
                Name = "BeltaraMessageNotifier",
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterParent,
                ClientSize = new Size(420, 160),
                ShowInTaskbar = false,
                TopMost = true
            };
            box.Controls.Add(new Label { Text = message, Bounds = new Rectangle(12, 12, 396, 100) });

            string[] answers = type == ErrorDialogType.Confirmer ? new[] { "OK", "Cancel" } : new[] { "OK" };
            for (int i = 0; i < answers.Length; i++)
            {
                ErrorDialogResult answer = i == 0 ? ErrorDialogResult.Ok : ErrorDialogResult.Cancel;
                Button button = new Button { Text = answers[i], Bounds = new Rectangle(240 + i * 88, 120, 80, 28) };
                button.Click += (s, e) => { result = answer; box.Close(); };
                box.Controls.Add(button);
            }

            box.FormClosed += (s, e) => callback?.Invoke(result, type, errorName);

            if (type == ErrorDialogType.TimedNotifier)
            {
                Timer timer = new Timer { Interval = timeout > 0 ? timeout : DefaultTimeoutMs };
                timer.Tick += (s, e) => { timer.Dispose(); result = ErrorDialogResult.Ok; box.Close(); };
                box.Shown += (s, e) => timer.Start();
            }

            // A timed notifier does not block; any other dialog waits for the answer, which the callback hands back.
            if (type != ErrorDialogType.TimedNotifier)
            {
                if (parent != null && parent.Visible) box.ShowDialog(parent); else box.ShowDialog();
                box.Dispose();
            }
            else if (parent != null && parent.Visible) box.Show(parent); else box.Show();
        }
    }
}
