<?xml version="1.0" encoding="utf-8"?>
<!-- 收据 (print template 1): turns the receipt data (Root/Page with the client, the totals and one ChargeItem per
     line) into the layout PrintXml prints: Text, Line, Table and Image elements, positions in millimetres. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" encoding="utf-8" indent="yes" />

  <xsl:template match="/">
    <Root>
      <xsl:for-each select="Root/Page">
        <Page>
          <Text fontname="宋体" style="Bold" fontsize="16" brush="Black" x="85" y="4"><xsl:value-of select="ApartmentName" /><xsl:text> </xsl:text><xsl:value-of select="TicketName" /></Text>
          <Text fontname="宋体" style="Regular" fontsize="10" brush="Black" x="10" y="13">客户编号：<xsl:value-of select="HouseCode" /></Text>
          <Text fontname="宋体" style="Regular" fontsize="10" brush="Black" x="60" y="13">姓名：<xsl:value-of select="ClientName" /></Text>
          <Text fontname="宋体" style="Regular" fontsize="10" brush="Black" x="120" y="13">面积：<xsl:value-of select="FloorArea" /></Text>
          <Text fontname="宋体" style="Regular" fontsize="10" brush="Black" x="170" y="13">流水号：<xsl:value-of select="PrintSn" /></Text>
          <Table border="1" borderbrush="Black" x="10" y="19">
            <Tr height="6">
              <xsl:call-template name="Td"><xsl:with-param name="width" select="34" /><xsl:with-param name="text" select="'收费项目'" /></xsl:call-template>
              <xsl:call-template name="Td"><xsl:with-param name="width" select="44" /><xsl:with-param name="text" select="'起止日期'" /></xsl:call-template>
              <xsl:call-template name="Td"><xsl:with-param name="width" select="22" /><xsl:with-param name="text" select="'起止码'" /></xsl:call-template>
              <xsl:call-template name="Td"><xsl:with-param name="width" select="16" /><xsl:with-param name="text" select="'单价'" /></xsl:call-template>
              <xsl:call-template name="Td"><xsl:with-param name="width" select="16" /><xsl:with-param name="text" select="'数量'" /></xsl:call-template>
              <xsl:call-template name="Td"><xsl:with-param name="width" select="20" /><xsl:with-param name="text" select="'应收'" /></xsl:call-template>
              <xsl:call-template name="Td"><xsl:with-param name="width" select="18" /><xsl:with-param name="text" select="'优惠'" /></xsl:call-template>
              <xsl:call-template name="Td"><xsl:with-param name="width" select="18" /><xsl:with-param name="text" select="'滞纳金'" /></xsl:call-template>
              <xsl:call-template name="Td"><xsl:with-param name="width" select="22" /><xsl:with-param name="text" select="'实收'" /></xsl:call-template>
            </Tr>
            <xsl:for-each select="ChargeItem">
              <Tr height="6">
                <xsl:call-template name="Td"><xsl:with-param name="width" select="34" /><xsl:with-param name="text" select="ChargeName" /><xsl:with-param name="halign" select="'Left'" /></xsl:call-template>
                <xsl:call-template name="Td"><xsl:with-param name="width" select="44" /><xsl:with-param name="text">
                  <xsl:if test="StartDate"><xsl:value-of select="StartDate" />至<xsl:value-of select="EndDate" /></xsl:if>
                </xsl:with-param></xsl:call-template>
                <xsl:call-template name="Td"><xsl:with-param name="width" select="22" /><xsl:with-param name="text">
                  <xsl:if test="MeterData"><xsl:value-of select="MeterData/@LastData" />-<xsl:value-of select="MeterData/@ThisData" /></xsl:if>
                </xsl:with-param></xsl:call-template>
                <xsl:call-template name="Td"><xsl:with-param name="width" select="16" /><xsl:with-param name="text" select="UnitPrice" /><xsl:with-param name="halign" select="'Right'" /></xsl:call-template>
                <xsl:call-template name="Td"><xsl:with-param name="width" select="16" /><xsl:with-param name="text" select="Count" /><xsl:with-param name="halign" select="'Right'" /></xsl:call-template>
                <xsl:call-template name="Td"><xsl:with-param name="width" select="20" /><xsl:with-param name="text" select="ShouldMoney" /><xsl:with-param name="halign" select="'Right'" /></xsl:call-template>
                <xsl:call-template name="Td"><xsl:with-param name="width" select="18" /><xsl:with-param name="text" select="ExemptMoney" /><xsl:with-param name="halign" select="'Right'" /></xsl:call-template>
                <xsl:call-template name="Td"><xsl:with-param name="width" select="18" /><xsl:with-param name="text" select="LateFee" /><xsl:with-param name="halign" select="'Right'" /></xsl:call-template>
                <xsl:call-template name="Td"><xsl:with-param name="width" select="22" /><xsl:with-param name="text" select="ChargeMoney" /><xsl:with-param name="halign" select="'Right'" /></xsl:call-template>
              </Tr>
            </xsl:for-each>
          </Table>
          <!-- relative_y: below the last row of the table, then each line below the one before -->
          <Text fontname="宋体" style="Bold" fontsize="10" brush="Black" x="10" y="2" relative_y="1">合计(大写)：<xsl:value-of select="ChargeMoney/@Chinese" />　　￥<xsl:value-of select="ChargeMoney" /></Text>
          <Text fontname="宋体" style="Regular" fontsize="9" brush="Black" x="10" y="6" relative_y="1">应收：<xsl:value-of select="ShouldMoney" />　优惠：<xsl:value-of select="ExemptMoney" />　滞纳金：<xsl:value-of select="LateFee" />　账户抵扣：<xsl:value-of select="UseAccount" />　上次余额：<xsl:value-of select="LastAccount" />　本次余额：<xsl:value-of select="ThisAccount" /></Text>
          <Text fontname="宋体" style="Regular" fontsize="9" brush="Black" x="10" y="5" relative_y="1">收款方式：<xsl:value-of select="PayWay" />　收款人：<xsl:value-of select="OperateMan" />　收费时间：<xsl:value-of select="OperateDate" />　备注：<xsl:value-of select="BatchMemo" /><xsl:text> </xsl:text><xsl:value-of select="ClientMemo" /></Text>
          <Text fontname="宋体" style="Regular" fontsize="9" brush="Black" x="10" y="5" relative_y="1"><xsl:value-of select="ApartmentMemo" />　电话：<xsl:value-of select="ApartmentPhone" />　打印时间：<xsl:value-of select="PrintTime" /></Text>
        </Page>
      </xsl:for-each>
    </Root>
  </xsl:template>

  <!-- one table cell; PrintXml needs every attribute -->
  <xsl:template name="Td">
    <xsl:param name="width" />
    <xsl:param name="text" />
    <xsl:param name="halign" select="'Center'" />
    <Td width="{$width}" fontname="宋体" style="Regular" fontsize="9" brush="Black" valign="Center" halign="{$halign}"><xsl:value-of select="normalize-space($text)" /></Td>
  </xsl:template>
</xsl:stylesheet>
