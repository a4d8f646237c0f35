<?xml version="1.0" encoding="utf-8"?>
<!-- 派工单 (print template 3): turns the service request data (Root/Page) into the layout PrintXml prints: Text,
     Line, Table and Image elements, positions in millimetres. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" encoding="utf-8" indent="yes" />

  <xsl:template match="/">
    <Root>
      <xsl:for-each select="Root/Page">
        <Page>
          <Text fontname="宋体" style="Bold" fontsize="16" brush="Black" x="70" y="6"><xsl:value-of select="ApartmentName" /><xsl:text> </xsl:text><xsl:value-of select="TicketName" /></Text>
          <Text fontname="宋体" style="Regular" fontsize="10" brush="Black" x="15" y="16">编号：<xsl:value-of select="PrintSn" /></Text>
          <Text fontname="宋体" style="Regular" fontsize="10" brush="Black" x="125" y="16">打印时间：<xsl:value-of select="PrintTime" /></Text>
          <Table border="1" borderbrush="Black" x="15" y="22">
            <xsl:call-template name="Tr"><xsl:with-param name="height" select="8" /><xsl:with-param name="name" select="'客户编号/位置'" /><xsl:with-param name="text" select="ClientCode" /></xsl:call-template>
            <xsl:call-template name="Tr"><xsl:with-param name="height" select="8" /><xsl:with-param name="name" select="'客户姓名'" /><xsl:with-param name="text" select="ClientName" /></xsl:call-template>
            <xsl:call-template name="Tr"><xsl:with-param name="height" select="8" /><xsl:with-param name="name" select="'联系电话'" /><xsl:with-param name="text" select="Phone" /></xsl:call-template>
            <xsl:call-template name="Tr"><xsl:with-param name="height" select="8" /><xsl:with-param name="name" select="'登记时间'" /><xsl:with-param name="text" select="RegistTime" /></xsl:call-template>
            <xsl:call-template name="Tr"><xsl:with-param name="height" select="8" /><xsl:with-param name="name" select="'登记人'" /><xsl:with-param name="text" select="RegistPerson" /></xsl:call-template>
            <xsl:call-template name="Tr"><xsl:with-param name="height" select="20" /><xsl:with-param name="name" select="'服务内容'" /><xsl:with-param name="text" select="RequestContent" /></xsl:call-template>
            <xsl:call-template name="Tr"><xsl:with-param name="height" select="10" /><xsl:with-param name="name" select="'备注'" /><xsl:with-param name="text" select="Memo" /></xsl:call-template>
            <xsl:call-template name="Tr"><xsl:with-param name="height" select="14" /><xsl:with-param name="name" select="'处理结果'" /><xsl:with-param name="text" select="''" /></xsl:call-template>
            <xsl:call-template name="Tr"><xsl:with-param name="height" select="8" /><xsl:with-param name="name" select="'维修人签字'" /><xsl:with-param name="text" select="''" /></xsl:call-template>
            <xsl:call-template name="Tr"><xsl:with-param name="height" select="8" /><xsl:with-param name="name" select="'客户签字'" /><xsl:with-param name="text" select="''" /></xsl:call-template>
          </Table>
          <!-- relative_y: below the last row of the table -->
          <Text fontname="宋体" style="Regular" fontsize="9" brush="Black" x="15" y="3" relative_y="1"><xsl:value-of select="ApartmentMemo" />　电话：<xsl:value-of select="ApartmentPhone" /></Text>
        </Page>
      </xsl:for-each>
    </Root>
  </xsl:template>

  <!-- one row: the label cell and the value cell; PrintXml needs every attribute -->
  <xsl:template name="Tr">
    <xsl:param name="height" />
    <xsl:param name="name" />
    <xsl:param name="text" />
    <Tr height="{$height}">
      <Td width="30" fontname="宋体" style="Regular" fontsize="10" brush="Black" valign="Center" halign="Center"><xsl:value-of select="$name" /></Td>
      <Td width="150" fontname="宋体" style="Regular" fontsize="10" brush="Black" valign="Center" halign="Left"><xsl:value-of select="$text" /></Td>
    </Tr>
  </xsl:template>
</xsl:stylesheet>
