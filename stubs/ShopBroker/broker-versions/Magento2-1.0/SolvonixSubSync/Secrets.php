<?php
// Sample package of the shop-broker stand-in: the broker's key stays as installed, the program
// does not send this file with an upgrade.
