<%@ WebService Language="C#" Class="LANNERIX.StandIn.Service" %>
<%-- Stand-in for the vendor's PIC web service: see App_Code/Service.cs. --%>
