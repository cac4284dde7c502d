namespace Beltara.Diagnostics { }
