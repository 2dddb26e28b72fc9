Type.registerNamespace("Library");

Library.ClientValidationBehavior = function (element)
{
    Library.ClientValidationBehavior.initializeBase(this, [element]);
    this.InvalidColor = this.ValidColor = this.ValidationGroup = this.CloseIcon = this.AlertIcon = null;
    this._failed = [];
};

Library.ClientValidationBehavior.prototype =
{
    initialize: function ()
    {
        Library.ClientValidationBehavior.callBaseMethod(this, "initialize");
        var self = this, update = window.ValidatorUpdateDisplay;
        window.ValidatorUpdateDisplay = function (val, valid)
        {
            update.apply(this, arguments);
            if ($.contains(self.get_element(), val) && (val.validationGroup || "") == (self.ValidationGroup || ""))
            {
                self._show(val, arguments.length > 1 ? valid : val.isvalid);
            }
        };
    },

    _show: function (val, valid)
    {
        var self = this, id = val.controltovalidate, field = $("#" + id);
        this._failed = $.grep(this._failed, function (v) { return v !== val; });
        $(valid ? val._callout : field.next(".callout")).remove();
        if (!valid)
        {
            this._failed.push(val);
            field.after(val._callout = $("<span class='callout'/>").append(
                $("<img/>", { src: this.AlertIcon }),
                $("<span/>").text(val.errormessage),
                $("<img/>", { "class": "close", src: this.CloseIcon }).click(function () { $(this).parent().remove(); })));
        }
        $("label", this.get_element()).each(function ()
        {
            var ids = ($(this).attr("for") || "").split(",");
            if ($.inArray(id, ids) >= 0)
            {
                var invalid = $.grep(self._failed, function (v) { return $.inArray(v.controltovalidate, ids) >= 0; });
                $(this).css("color", invalid.length ? self.InvalidColor : self.ValidColor);
            }
        });
    }
};

Library.ClientValidationBehavior.registerClass("Library.ClientValidationBehavior", Sys.UI.Behavior);
