/*
 * Provides an ASP.NET AJAX extender that attaches a client-side validation behavior to a Panel,
 * and a Label control that renders an HTML label element pointing at one or more server controls.
 * During OnLoad the extender adds the embedded callout stylesheet to the page header. It then
 * passes its colors, validation group and icon URLs to the client behavior, and references jQuery
 * before the behavior script. The assembly-level WebResource declarations are what let
 * GetWebResourceUrl serve the embedded script, image and CSS files.
 */
using System;
using System.Web.UI;
using System.Drawing;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.Collections;
using System.Web.UI.Design;


[assembly: System.Web.UI.WebResource("Library.ClientValidationBehavior.js", "application/x-javascript")]
[assembly: System.Web.UI.WebResource("Library.jquery.js", "text/javascript")]
[assembly: System.Web.UI.WebResource("Library.close.gif", "image/gif")]
[assembly: System.Web.UI.WebResource("Library.alert-small.gif", "image/gif")]
[assembly: System.Web.UI.WebResource("Library.callout.css", "text/css", PerformSubstitution = true)]

namespace Library
{
    /// <summary>
    /// Can only extend a Panel; the Panel's ClientID is the element the client behavior binds to.
    /// </summary>
    [TargetControlType(typeof(Panel))]
    public class ClientValidationBehavior : ExtenderControl
    {
        [Localizable(false),
         Browsable(true),
         Bindable(true),
         Category("Validation"),
         DefaultValue("Black"),
         TypeConverter(typeof(ColorConverter))]
        public Color ValidColor { get; set; } = Color.Black;

        [Localizable(false),
         Browsable(true),
         Bindable(true),
         Category("Validation"),
         DefaultValue("Red"),
         TypeConverter(typeof(ColorConverter))]
        public Color InvalidColor { get; set; } = Color.Red;

        [Localizable(false),
         Browsable(true),
         Bindable(true),
         Category("Validation"),
         DefaultValue("")]
        public string ValidationGroup { get; set; } = "";

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Page.Header is used directly, so the page needs a head element with runat=server.
            HtmlLink link = new HtmlLink();
            // The CSS resource is registered with PerformSubstitution, so WebResource references
            // inside it are rewritten to served URLs.
            link.Href = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "Library.callout.css");
            link.Attributes.Add("type", "text/css");
            link.Attributes.Add("rel", "stylesheet");
            this.Page.Header.Controls.Add(link);
        }

        protected override IEnumerable<ScriptDescriptor> GetScriptDescriptors(Control targetControl)
        {
            // The property names added below must match those on the client object named
            // Library.ClientValidationBehavior.
            var d = new ScriptBehaviorDescriptor("Library.ClientValidationBehavior",
                                                 targetControl.ClientID);
            // ToHtml gives a name for known colors, so Color.Red becomes "Red"; other colors
            // become #RRGGBB.
            d.AddProperty("InvalidColor", ColorTranslator.ToHtml(this.InvalidColor));
            d.AddProperty("ValidColor", ColorTranslator.ToHtml(this.ValidColor));
            d.AddProperty("ValidationGroup", this.ValidationGroup);
            d.AddProperty("CloseIcon",
                          this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "Library.close.gif"));
            d.AddProperty("AlertIcon",
                          this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "Library.alert-small.gif"));
            yield return d;           
        }

        protected override IEnumerable<ScriptReference> GetScriptReferences()
        {
            // Yielded in this order so jQuery is referenced ahead of the behavior script.
            yield return new ScriptReference("Library.jquery.js", "Library");
            yield return new ScriptReference("Library.ClientValidationBehavior.js", "Library");
        }
    }

    public class LabelDesigner : ControlDesigner
    {
        public override string GetDesignTimeHtml()
        {
            // The cast assumes this designer is attached only to this Label type.
            Label l = (Label) Component;
            return "<label for=\"" + l.For + "\">" + (String.IsNullOrEmpty(l.Text) ? "[Please add label text]" : l.Text) +
                   "</label>";
        }
    }

    [ToolboxData("<{0}:Label runat=server></{0}:Label>")]
    [DefaultProperty("Text"), Designer(typeof (LabelDesigner))]
    public class Label : WebControl
    {
        public Label() : base(HtmlTextWriterTag.Label)
        {
        }

        [IDReferenceProperty(typeof (WebControl))]
        [Category("Label"),
         Localizable(false),
         TypeConverter(typeof (ControlIDConverter)),
         Browsable(true)]
        public string For { get; set; }

        [Localizable(true),
         Category("Label"), Browsable(true),
         DefaultValue("")]
        public string Text { get; set; }

        /// <summary>
        /// Maps the comma-separated For value to the matching client IDs, again comma-separated.
        /// FindControl looks in the label's naming container. Spaces are not trimmed, so "a, b"
        /// looks up " b".
        /// </summary>
        private string GetForClientIDs()
        {
            try
            {
                if (For.Contains(","))
                {
                    var ids = For.Split(',');
                    var clientIDs = "";
                    foreach (var id in ids)
                    {
                        // The first ID is added without a leading comma; for example, "a,b"
                        // becomes "clientA,clientB".
                        if (clientIDs.Length == 0)
                            clientIDs = clientIDs + this.FindControl(id).ClientID;
                        else
                            clientIDs = clientIDs + "," + this.FindControl(id).ClientID;
                    }
                    return clientIDs;
                }
                else
                {
                    return this.FindControl(For).ClientID;
                }                
            }
            catch
            {
                // Any failure, including FindControl returning null for an unknown ID, is rethrown
                // as a plain Exception, and the original exception is dropped.
                throw new Exception("For properties contain id cannot be found.");
            }
        }

        public override void RenderBeginTag(HtmlTextWriter writer)
        {
            // The for attribute is written only when For is set, so GetForClientIDs never sees a
            // null or empty value.
            if (!String.IsNullOrEmpty(For))
                writer.AddAttribute(HtmlTextWriterAttribute.For, GetForClientIDs());
            base.RenderBeginTag(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // Text is written as-is, without HTML encoding.
            writer.Write(Text);
        }
    }
}
