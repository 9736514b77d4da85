/*
 * Builds and sends the password-recovery mail. generaMail fills an inline HTML template by
 * replacing its @USUARIO and @PASS markers. EnviaMail sends any HTML body over SMTP, taking host,
 * port and SSL from app settings and signing in with the sender address and password held in
 * fields. RecoveryPassword calls generaMail first and hands its result to EnviaMail as the body,
 * and errors are rethrown so that page can show them.
 */
using EncriptaByMax;
using System;
using System.Configuration;
using System.Web;
using System.Net.Mail;
using System.Net;
using System.Text;

namespace SGCDigital.Regla_de_Negocios.Mail
{
    public class CLsEnviaMail
    {
        MXCriptography criptography = new MXCriptography();

        MXCriptography Cifra = new MXCriptography();
        string KEY = "YOUR_KEY_HERE";
        string IV = "YOUR_IV_HERE";
        /// <summary>
        /// Used both as the From address and as the SMTP user name.
        /// </summary>
        private string MailOrigen = "soporte@elretix.example";
        /// <summary>
        /// Password for the SMTP login made with MailOrigen.
        /// </summary>
        private string PassMail = "YOUR_MAIL_PASSWORD";
        /// <summary>
        /// Read once, when the instance is built. A missing MailSSL setting gives false, while text
        /// other than true or false makes construction throw a FormatException.
        /// </summary>
        private Boolean SSL = Convert.ToBoolean(ConfigurationManager.AppSettings["MailSSL"]);

        public string generaMail(string Usuario, string Enlace)
        {
            try
            {
                // The template holds @PASS once, inside the anchor tag of the button, and @USUARIO
                // once, in the greeting line.
                string mail = " <!DOCTYPE html> <html lang=\"en\" xmlns=\"http://www.w3.org/1999/xhtml\"><head> <meta charset=\"utf-8\" /> <title></title> <style type=\"text/css\"> .CToWUd {  width: 40%; } </style> </head><body><table align=\"center\" cellpadding=\"0\" cellspacing=\"0\" style=\"font-size:small;font-style:normal;font-variant-ligatures:normal;font-variant-caps:normal;letter-spacing:normal;orphans:2;text-align:start;text-indent:0px;text-transform:none;white-space:normal;widows:2;word-spacing:0px;-webkit-text-stroke-width:0px;background-color:#ffffff;text-decoration-style:initial;text-decoration-color:initial;border-collapse:collapse;font-family:Helvetica,Arial,sans-serif;font-weight:300;color:rgb(68,68,68);margin:0px auto\"><tbody><tr><td style=\"font-family:Roboto,RobotoDraft,Helvetica,Arial,sans-serif;margin:0px;padding-top:0px;padding-bottom:0px\"> <table id=\"m_1616567740454572324mastbody\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" dir=\"ltr\" style=\"border-collapse:collapse;font-family:Helvetica,Arial,sans-serif;font-weight:300;color:rgb(68,68,68);max-width:600px;margin:0px auto\" width=\"100%\"> <tbody><tr> <td bgcolor=\"#ffffff\" style=\"font-family:Roboto,RobotoDraft,Helvetica,Arial,sans-serif;margin:0px\"> <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" dir=\"ltr\" style=\"border-collapse:collapse;font-family:Roboto,Arial,Helvetica,sans-serif;font-weight:300;color:rgb(68,68,68);margin:0px auto;height:105px\" width=\"100%\"> <tbody><tr><td style=\"font-family:Roboto,RobotoDraft,Helvetica,Arial,sans-serif;margin:0px;word-break:break-all;padding:10px 0px 11px;text-align:center\" width=\"100%\"> <img border=\"0\" class=\"CToWUd\" src=\"https://elretix.example/es/img/grupo_elretix_logo.png\"> </td></tr></tbody></table> </td></tr><tr><td align=\"center\" style=\"font-family:Roboto,RobotoDraft,Helvetica,Arial,sans-serif;margin:0px;background:#f8f9fa\"> <table align=\"center\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"border-collapse:collapse;font-family:Helvetica,Arial,sans-serif;font-weight:300;color:rgb(68,68,68);margin:0px auto\" width=\"100%\"> <tbody><tr><td align=\"center\" style=\"font-family:Roboto,RobotoDraft,Helvetica,Arial,sans-serif;margin:0px\"> </td></tr><tr><td bgcolor=\"#f8f9fa\" style=\"font-family:Roboto,Arial,Helvetica,sans-serif;margin:0px;line-height:30px;color:rgb(60,64,67);padding:25px 30px 16px;text-align:center;background-color:rgb(248,249,250);font-size:24px!important;font-weight:400!important\">Hola @USUARIO, Solicitaste la recuperacion de tu Password</td></tr><tr><td style=\"font-family:Roboto,RobotoDraft,Helvetica,Arial,sans-serif;margin:0px\"> <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"max-width:600px;border-collapse:collapse;font-family:Helvetica,Arial,sans-serif;font-weight:300;color:rgb(68,68,68);margin:0px auto\" width=\"100%\"> <tbody><tr><td bgcolor=\"#fafafa\" style=\"font-family:Roboto,RobotoDraft,Helvetica,Arial,sans-serif;margin:0px;padding-left:0px;padding-right:0px;padding-top:0px\"> <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"border-collapse:collapse;font-family:Helvetica,Arial,sans-serif;font-weight:300;color:rgb(68,68,68);margin:0px auto\" width=\"100%\"> <tbody><tr><td style=\"font-family:Roboto,RobotoDraft,Helvetica,Arial,sans-serif;margin:0px\" width=\"16\">&nbsp;</td><td bgcolor=\"#ffffff\" style=\"font-family:Roboto,RobotoDraft,Helvetica,Arial,sans-serif;margin:0px;border-color:#f8f9fa;border-style:solid;border-width:1px\"> <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"border-collapse:collapse;font-family:Helvetica,Arial,sans-serif;font-weight:300;color:rgb(68,68,68);margin:0px auto\" width=\"100%\"> <tbody><tr><td colspan=\"4\" style=\"font-family:Roboto,Arial,Helvetica,sans-serif;margin:0px;word-break:normal;font-weight:normal;font-size:14px;line-height:22px;color:#444444;padding:16px 28.25px 24px 22.5938px;text-align:center;border:1px solid #dadce0;background:#ffffff\" width=\"100%\"> <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"border-collapse:collapse;font-family:Helvetica,Arial,sans-serif;font-weight:300;color:rgb(68,68,68);margin:0px auto\" width=\"100%\"> <tbody><tr><td colspan=\"3\" style=\"font-family:Roboto,RobotoDraft,Helvetica,Arial,sans-serif;margin:0px\" width=\"100%\"> </td></tr><tr><td colspan=\"3\" style=\"font-family:Roboto,RobotoDraft,Helvetica,Arial,sans-serif;margin:0px;box-sizing:border-box;padding:0px\"> <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" dir=\"ltr\" style=\"border:0;border-collapse:collapse;width:513px\" width=\"100%\"> <tbody><tr><td style=\"font-family:Roboto,RobotoDraft,Helvetica,Arial,sans-serif;margin:0px;word-break:break-all;text-align:center;line-height:11px\" width=\"100%\"> </td></tr><tr><td align=\"center\" style=\"font-family:Roboto,RobotoDraft,Helvetica,Arial,sans-serif;margin:0px;box-sizing:border-box;padding:0px;text-align:center\" width=\"50%\"> <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" dir=\"ltr\" style=\"border:0;border-collapse:collapse;width:513px\" width=\"100%\"> <tbody><tr><td dir=\"ltr\" style=\"font-family:Roboto,Arial,Helvetica,san-serif;margin:0px;word-break:normal;box-sizing:border-box;color:#0099ff;font-size:20px;line-height:24px;padding:12px 0px;font-weight:400;text-align:center\">¡Bien! Aqui tienes tu enlace para restaurar tu contraseña</td></tr><tr><td align=\"left\" dir=\"ltr\" style=\"font-family:Roboto,RobotoDraft,Helvetica,Arial,sans-serif;margin:0px;width:134px;text-align:center\" width=\"134\"> <a align=\"center\" bgcolor=\"#1A73E8\" style=\"color:#ffffff;background-color:#1a73e8;border-radius:3px;display:inline-block;font-family:Arial,Helvetica,san-serif;font-size:16px;font-weight:normal;line-height:40px;text-decoration:none;width:158px;padding-right: 5px; padding-left: 5px;  white-space: nowrap;\" target=\"_blank\" width=\"100%\" @PASS > Clic Aqui! </a></td></tr></tbody></table> </td></tr><tr> <td></td></tr><tr><td align=\"left\" dir=\"ltr\" style=\"font-family:Roboto,Arial,Helvetica,san-serif;margin:0px;word-break:normal;box-sizing:border-box;color:#5f6368;font-weight:400;font-size:14px;line-height:20px;padding:0px;text-align:center;margin-top:10px;\">Si tu no solicitaste la recuperacion de contraseña, te recomendamos cambiarla desde el portal SEDGU en tu apartado configuración.</td></tr><tr><td align=\"left\" style=\"font-family:Roboto,RobotoDraft,Helvetica,Arial,sans-serif;margin:0px;box-sizing:border-box;padding-top:24px;text-align:left;vertical-align:top\" valign=\"top\"> <table align=\"center\" cellpadding=\"0\" cellspacing=\"0\" dir=\"ltr\" style=\"width:134px\" width=\"134\"> <tbody><tr><td style=\"font-family:Roboto,RobotoDraft,Helvetica,Arial,sans-serif;margin:0px;height:5px\"></td></tr></tbody></table> </td></tr></tbody></table> </td></tr></tbody></table> </td><td style=\"font-family:Roboto,RobotoDraft,Helvetica,Arial,sans-serif;margin:0px\" width=\"16\">&nbsp;</td></tr></tbody></table> <table align=\"center\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"max-width:600px;border-collapse:collapse;font-family:Helvetica,Arial,sans-serif;font-weight:300;color:rgb(68,68,68);margin:0px auto\" width=\"100%\"> <tbody><tr><td class=\"m_1616567740454572324footerCell\" style=\"font-family:Roboto,RobotoDraft,Helvetica,Arial,sans-serif;margin:0px;font-size:10px;color:#666666;padding:24px 30px 30px 54px\"> <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"border-collapse:collapse;font-family:Helvetica,Arial,sans-serif;font-weight:300;color:rgb(68,68,68);margin:0px auto\" width=\"100%\"> <tbody><tr><td class=\"m_1616567740454572324bottom_footer\" colspan=\"2\" dir=\"ltr\" style=\"font-family:Roboto,Arial,Helvetica,sans-serif;margin:0px;color:#666666;font-size:10px;line-height:18px;padding-bottom:10px\"> Esta dirección de correo electrónico no puede recibir respuestas. Si recibes este mensaje es porque recientemente solicitaste la recuperacion de tu contraseña en el portal SEDGU.</td> </tr><tr><td class=\"m_1616567740454572324bottom_footer\" colspan=\"2\" style=\"font-family:Roboto,Arial,Helvetica,sans-serif;margin:0px;color:#666666;font-size:10px;line-height:18px;padding-bottom:10px\"> </td></tr><tr><td class=\"m_1616567740454572324bottom_footer\" colspan=\"2\" dir=\"ltr\" style=\"font-family:Roboto,Arial,Helvetica,sans-serif;margin:0px;text-align:left;color:#666666;font-size:10px;line-height:18px\"><span><a href=\"#\" style=\"color:#666666;text-decoration:none\"><font color=\"#666666\">© 2021 </font></a>&nbsp;Grupo Elretix - by Ing. Carlos Ramírez Ortega</span></td></tr></tbody></table> </td></tr></tbody></table> </td></tr></tbody></table> </td></tr></tbody></table><table align=\"center\" cellpadding=\"0\" cellspacing=\"0\" style=\"font-size:small;font-style:normal;font-variant-ligatures:normal;font-variant-caps:normal;letter-spacing:normal;orphans:2;text-align:start;text-indent:0px;text-transform:none;white-space:normal;widows:2;word-spacing:0px;-webkit-text-stroke-width:0px;background-color:#ffffff;text-decoration-style:initial;text-decoration-color:initial;max-width:600px;border-collapse:collapse;font-family:Helvetica,Arial,sans-serif;font-weight:300;color:rgb(68,68,68);margin:0px auto\" width=\"100%\"><tbody><tr><td style=\"font-family:Arial,Helvetica,sans-serif;margin:0px;border-collapse:collapse;line-height:18px;color:#ffffff;font-size:14px;white-space:nowrap\">—————————————————————————————</td></tr></tbody></table></body></html>";

                // String.Replace changes every occurrence. @PASS goes first, so a user name
                // containing "@PASS" is left as typed, while a link containing "@USUARIO" would
                // receive the name.
                return mail.Replace("@PASS", Enlace).Replace("@USUARIO", Usuario);
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception carrying only the original message; the
                // original type and stack trace are not kept.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Sends CuerpoMsg as an HTML message to every address in MailDestino. Message and client
        /// are disposed whether or not the send succeeds, and any failure is written to the console
        /// and rethrown to the caller.
        /// </summary>
        public void EnviaMail(string Titulo, string CuerpoMsg, string path, string MailDestino,string NombreAdjunto)
        {
            try
            {
                // Host and port are read from MailHost and MailPort on each call.
                string host = ConfigurationManager.AppSettings["MailHost"];

                MailMessage email = new MailMessage();

                // Addresses are separated by ";" and empty pieces are skipped, so a list like
                // "a;;b;" gives two pieces, a and b. An address MailAddress cannot parse throws
                // FormatException, and a null MailDestino throws before any recipient is added.
                foreach (var dest in MailDestino.Split(';'))
                {
                    if (dest != "")
                    {
                        email.To.Add(new MailAddress(dest));
                    }
                }
                                 
                // The sender's display name is fixed here, so every message shows the same name
                // whatever Titulo says.
                email.From = new MailAddress(MailOrigen, "Recuperar Contraseña", System.Text.Encoding.UTF8);
                email.Subject = Titulo;
                // UTF-8 for subject and body keeps accented text such as "Contraseña" intact.
                email.SubjectEncoding = System.Text.Encoding.UTF8;
                email.Body = CuerpoMsg;
                email.BodyEncoding = System.Text.Encoding.UTF8;
                // Required because generaMail produces a full HTML document.
                email.IsBodyHtml = true;
                SmtpClient smtp = new SmtpClient();
                // Credentials are set explicitly, so the client logs in as MailOrigen with
                // PassMail rather than with default credentials.
                smtp.Credentials = new NetworkCredential(MailOrigen, PassMail);
                // Convert.ToInt32 turns a missing MailPort into 0, which the Port setter rejects
                // with ArgumentOutOfRangeException; non-numeric text throws FormatException.
                smtp.Port = Convert.ToInt32(ConfigurationManager.AppSettings["MailPort"]);
                smtp.Host = host;
                smtp.EnableSsl = SSL;

                try
                {

                    // Send is synchronous, so the page request waits for the SMTP server to accept
                    // or refuse the message.
                    smtp.Send(email);
                }
                catch (SmtpException ex)
                {
                    Console.WriteLine(ex.Message);
                    Console.ReadLine();
                    // A bare throw keeps the original SmtpException and stack trace for the outer
                    // catch and the caller.
                    throw;
                }
                finally
                {
                    // Runs after both success and failure, releasing the SMTP client and the
                    // message.
                    smtp.Dispose();
                    email.Dispose();
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
                // Rethrows unchanged, so RecoveryPassword's own catch displays the message to the
                // user.
                throw;
            }
        }

}
}
