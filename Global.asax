<%@ Application Inherits="MvcApplication66.MvcApplication" %>
