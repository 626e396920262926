// Stand-in for the platform's UI infrastructure (CommonComponents.Uc.Infrastructure.Interface):
// the message service shows a standard message box.
using System.Windows.Forms;
using CommonComponents.Uc.Infrastructure.Interface.Contexts;

namespace CommonComponents.Uc.Infrastructure.Interface
{
    /// <summary>A command of a UI component; the plug-ins only name the type.</summary>
    public class UcComponentCommand
    {
    }
}

namespace CommonComponents.Uc.Infrastructure.Interface.Contexts
{
    public enum MessageCategory
    {
        Error,
        Warning
    }

    public class MessageInfoContext
    {
        public MessageCategory Category { get; set; }
        public MessageBoxButtons Buttons { get; set; }
        public MessageBoxIcon MessageBoxIcon { get; set; }
        public string Message { get; set; }
    }
}

namespace CommonComponents.Uc.Infrastructure.Interface.Services
{
    public interface IUcMessageService
    {
        DialogResult ShowError(MessageInfoContext context);
        DialogResult ShowExclamation(MessageInfoContext context);
    }

    public class UcMessageService : IUcMessageService
    {
        public DialogResult ShowError(MessageInfoContext context)
            => MessageBox.Show(context.Message, "Ошибка", context.Buttons, context.MessageBoxIcon);

        public DialogResult ShowExclamation(MessageInfoContext context)
            => MessageBox.Show(context.Message, "Предупреждение", context.Buttons, context.MessageBoxIcon);
    }
}
