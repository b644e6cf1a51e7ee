// Stand-in for Redemption's RDOMail. Import reads the file for real: RFC822 and TNEF through
// MimeKit, MSG through MsgReader; it throws, as they do, on a file that is not of that format.
using System;
using System.IO;
using System.Linq;
using MimeKit;
using MimeKit.Tnef;

namespace Redemption
{
    public class RDOMail
    {
        private readonly RDOFolder folder;

        public string Subject;
        public string SenderName;
        public string SenderEmailAddress;
        public string Cc;
        public string Bcc;
        public bool Sent;
        public DateTime SentOn;
        public DateTime ReceivedTime = DateTime.Now;

        internal RDOMail(RDOFolder folder)
        {
            this.folder = folder;
        }

        public void Import(string Path, int Type)
        {
            if (Type == (int)rdoSaveAsType.olMSG)
            {
                using (MsgReader.Outlook.Storage.Message message = new MsgReader.Outlook.Storage.Message(Path))
                {
                    Fill(message.Subject, message.Sender?.DisplayName, message.Sender?.Email, message.SentOn);
                }
            }
            else if (Type == (int)rdoSaveAsType.olTNEF)
            {
                using (FileStream stream = File.OpenRead(Path))
                {
                    Fill(new TnefPart { Content = new MimeContent(stream) }.ConvertToMessage());
                }
            }
            else
            {
                Fill(MimeMessage.Load(Path));
            }
        }

        private void Fill(MimeMessage message)
        {
            MailboxAddress from = message.From.Mailboxes.FirstOrDefault();
            DateTimeOffset? sent = message.Headers.Contains(HeaderId.Date) ? message.Date : (DateTimeOffset?)null;
            Fill(message.Subject, from?.Name, from?.Address, sent);
        }

        // What the file lacks stays null (an empty text counts as lacking).
        private void Fill(string subject, string senderName, string senderAddress, DateTimeOffset? sent)
        {
            Subject = string.IsNullOrEmpty(subject) ? null : subject;
            SenderName = string.IsNullOrEmpty(senderName) ? null : senderName;
            SenderEmailAddress = string.IsNullOrEmpty(senderAddress) ? null : senderAddress;
            SentOn = sent.HasValue ? sent.Value.LocalDateTime : default(DateTime);
        }

        public void Save()
        {
            folder.Store.Write(folder.FolderPath, Subject, SenderName, SenderEmailAddress, SentOn.ToString("s"), ReceivedTime.ToString("s"), Cc, Bcc);
        }

        // Only a saved item has a line in the store file; the caller deletes only items it never
        // saved, so there is nothing to remove.
        public void Delete(object DeleteFlags)
        {
        }
    }
}
