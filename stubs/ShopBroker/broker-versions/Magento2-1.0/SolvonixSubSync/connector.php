<?php
// Sample package of the shop-broker stand-in (stubs/ShopBroker): broker version 1.0 for Magento 2,
// the endpoint the program posts its commands to (method, token, parameters).
