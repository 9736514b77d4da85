/*
 * Builds fixed-position Bootstrap alert markup as strings for pages to inject, one static method
 * per alert kind, plus a generator of random GUID text. Each PopUp method joins the same
 * container, close button, heading and paragraph, and they differ only in the alert class and the
 * heading text. The message is HTML-encoded before it goes into the paragraph. Nothing is shared
 * between calls, so they can be called in any order.
 */
using System;
using System.Web;

namespace SGCDigital.Regla_de_Negocios.Globales
{
    static class ClsGlobales
    {
        /// <summary>
        /// Returns a danger alert. The outer div is position:fixed 100px from the top and 10px from
        /// the right with z-index 10, so it floats over the page wherever the string is placed.
        /// </summary>
        public static String PopUpError(String Mensaje)
        {
            try
            {
                String PopMessage = "  <div class=\"alert alert-danger alert-dismissible fade in col-sm-3 animated bounceInDown\" role=\"alert\" style=\"position:fixed; top:100px; right:10px; z-index:10;\">";
                // The data-dismiss="alert" attribute lets Bootstrap's alert script close the box
                // when the × button is clicked.
                PopMessage += " <button type = \"button\" class=\"close\" data-dismiss=\"alert\" aria-label=\"Close\"><span aria-hidden=\"true\">×</span></button>";
                PopMessage += "   <h4 class=\"text -center\">OCURRIÓ UN ERROR</h4>";
                PopMessage += "  <p class=\"text -center\">";
                // Encoding turns markup in the message into text, so "<b>Hola</b>" becomes
                // "&lt;b&gt;Hola&lt;/b&gt;" and shows literally instead of bold. A null message
                // leaves the paragraph empty.
                PopMessage += HttpUtility.HtmlEncode(Mensaje);
                PopMessage += "  </p>";
                PopMessage += " </div>";

                return PopMessage;
            }
            catch
            {
                // On any failure the caller gets an empty string, which injects nothing instead of
                // raising an error.
                return "";
            }
        }

        /// <summary>
        /// Same layout as PopUpError, with the alert-warning class and a warning heading.
        /// </summary>
        public static String PopUpWarning(String Mensaje)
        {
            try
            {
                String PopMessage = "  <div class=\"alert alert-warning alert-dismissible fade in col-sm-3 animated bounceInDown\" role=\"alert\" style=\"position:fixed; top:100px; right:10px; z-index:10;\">";
                PopMessage += " <button type = \"button\" class=\"close\" data-dismiss=\"alert\" aria-label=\"Close\"><span aria-hidden=\"true\">×</span></button>";
                PopMessage += "   <h4 class=\"text -center\">ADVERTENCIA!!!</h4>";
                PopMessage += "  <p class=\"text -center\">";
                PopMessage += HttpUtility.HtmlEncode(Mensaje);
                PopMessage += "  </p>";
                PopMessage += " </div>";
                return PopMessage;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Same layout, with the alert-success class and a success heading.
        /// </summary>
        public static String PopUpExito(String Mensaje)
        {
            try
            {
                String PopMessage = "  <div class=\"alert alert-success alert-dismissible fade in col-sm-3 animated bounceInDown\" role=\"alert\" style=\"position:fixed; top:100px; right:10px; z-index:10;\">";
                PopMessage += " <button type = \"button\" class=\"close\" data-dismiss=\"alert\" aria-label=\"Close\"><span aria-hidden=\"true\">×</span></button>";
                PopMessage += "   <h4 class=\"text -center\">EXITO!!!</h4>";
                PopMessage += "  <p class=\"text -center\">";
                PopMessage += HttpUtility.HtmlEncode(Mensaje);
                PopMessage += "  </p>";
                PopMessage += " </div>";
                return PopMessage;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Same layout, with the alert-info class and an information heading.
        /// </summary>
        public static String PopUpInfo(String Mensaje)
        {
            try
            {
                String PopMessage = "  <div class=\"alert alert-info alert-dismissible fade in col-sm-3 animated bounceInDown\" role=\"alert\" style=\"position:fixed; top:100px; right:10px; z-index:10;\">";
                PopMessage += " <button type = \"button\" class=\"close\" data-dismiss=\"alert\" aria-label=\"Close\"><span aria-hidden=\"true\">×</span></button>";
                PopMessage += "   <h4 class=\"text -center\">INFORMACION!!!</h4>";
                PopMessage += "  <p class=\"text -center\">";
                PopMessage += HttpUtility.HtmlEncode(Mensaje);
                PopMessage += "  </p>";
                PopMessage += " </div>";
                return PopMessage;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Same layout, but alert-dismissible appears twice and none of the danger, warning,
        /// success or info classes is present, so only the base alert styling applies.
        /// </summary>
        public static String PopUpdismissable(String Mensaje)
        {
            try
            {
                String PopMessage = "  <div class=\"alert alert-dismissible alert-dismissible fade in col-sm-3 animated bounceInDown\" role=\"alert\" style=\"position:fixed; top:100px; right:10px; z-index:10;\">";
                PopMessage += " <button type = \"button\" class=\"close\" data-dismiss=\"alert\" aria-label=\"Close\"><span aria-hidden=\"true\">×</span></button>";
                PopMessage += "   <h4 class=\"text -center\">DISMISSIBLE!!</h4>";
                PopMessage += "  <p class=\"text -center\">";
                PopMessage += HttpUtility.HtmlEncode(Mensaje);
                PopMessage += "  </p>";
                PopMessage += " </div>";
                return PopMessage;
            }
            catch
            {
                return "";
            }
        }

        public static String Token()
        {
            try
            {
                // Gives the default hyphenated form: 36 characters in groups of 8-4-4-4-12 hex
                // digits, with a new random value on each call.
                return Guid.NewGuid().ToString();
            }
            catch (Exception ex)
            {
                // Only the message is carried over, so the caller gets a plain Exception without
                // the original type or stack trace.
                throw new Exception(ex.Message);
            }
        }

    }
}
