<%@ WebService Language="C#" Class="ThesisServer.WebServiceForThesis, ThesisServer" %>
