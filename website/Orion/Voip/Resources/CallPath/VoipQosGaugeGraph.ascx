<%@ Control Language="C#" Inherits="ValteMex.Orion.Voip.Web.VoipQosGaugeGraph" %>
<%@ Register Assembly="Infragistics.WebUI.UltraWebGauge" Namespace="Infragistics.WebUI.UltraWebGauge" TagPrefix="igGauge" %>
<table class="VoipQosGauges">
	<tr>
		<td><igGauge:UltraGauge ID="MosGauge" runat="server" Width="200" Height="200" DeploymentScenario-ImageURL="/GaugeImages/#CLIENT_#SESSION.#EXT" /></td>
		<td><igGauge:UltraGauge ID="JitterGauge" runat="server" Width="200" Height="200" DeploymentScenario-ImageURL="/GaugeImages/#CLIENT_#SESSION.#EXT" /></td>
		<td><igGauge:UltraGauge ID="LatencyGauge" runat="server" Width="200" Height="200" DeploymentScenario-ImageURL="/GaugeImages/#CLIENT_#SESSION.#EXT" /></td>
		<td><igGauge:UltraGauge ID="PacketLossGauge" runat="server" Width="200" Height="200" DeploymentScenario-ImageURL="/GaugeImages/#CLIENT_#SESSION.#EXT" /></td>
	</tr>
	<tr>
		<td>MOS <span class="<%= string.Format("{0:class}", MosValue) %>"><%= MosValue %></span></td>
		<td>Jitter <span class="<%= string.Format("{0:class}", JitterValue) %>"><%= JitterValue %></span></td>
		<td>Latency <span class="<%= string.Format("{0:class}", LatencyValue) %>"><%= LatencyValue %></span></td>
		<td>Packet Loss <span class="<%= string.Format("{0:class}", PacketLossValue) %>"><%= PacketLossValue %></span></td>
	</tr>
</table>
