<%@ WebService Language="C#" Class="CustomSharePointServices.CustomSharePointService" %>
